/*
 * A message wrapper whose two texts are always empty strings, for outcomes that show no text.
 */
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class NullMessageWrapper : IMessageWrapper
	{
		public string Message => string.Empty;
        public string LogMessage => string.Empty;

        public NullMessageWrapper() { }
	}
}
