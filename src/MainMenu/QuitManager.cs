/*
 * Quits the application through Unity's Application.Quit.
 */
using UnityEngine;
namespace Vellezo.Rlcs.MainMenu
{
    internal class QuitManager : IQuitManager
    {
        public void Quit()
        {
            Application.Quit();
        }
    }
}
