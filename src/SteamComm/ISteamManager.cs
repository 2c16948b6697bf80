/*
 * Reports whether the Steam connection has been initialized, its only member.
 */
namespace Vellezo.Rlcs.SteamComm
{
    public interface ISteamManager
    {
        bool Initialized { get; }
    }
}
