// Stand-in for the "Autohook" editor snippet: its field attribute (the editor hook-up itself does not run here).
using UnityEngine;

public class AutohookAttribute : PropertyAttribute
{
}
