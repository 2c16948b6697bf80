// Stand-in for Pixel Crushers' Dialogue System: the sequencer that runs SequencerCommand<Name> components.
using System;
using System.Collections.Generic;
using System.Text;
using PixelCrushers.DialogueSystem.SequencerCommands;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class Sequencer : MonoBehaviour
    {
        private const string CommandPrefix = "PixelCrushers.DialogueSystem.SequencerCommands.SequencerCommand";
        private static readonly Dictionary<string, Type> commandTypes = new Dictionary<string, Type>();
        private readonly List<SequencerCommand> activeCommands = new List<SequencerCommand>();

        public bool isPlaying => activeCommands.Count > 0;

        // "Cmd(a, b); Other()": each command becomes a component on this object, its parameters set
        // before its Start runs on the next frame. Unknown commands are warned about and skipped.
        public void PlaySequence(string sequence)
        {
            foreach (string command in Split(sequence ?? string.Empty, ';'))
            {
                if (command.Length > 0)
                {
                    AddCommand(command);
                }
            }
            if (activeCommands.Count == 0)
            {
                Destroy(gameObject);
            }
        }

        internal void OnCommandStopped(SequencerCommand command)
        {
            if (activeCommands.Remove(command) && activeCommands.Count == 0)
            {
                Destroy(gameObject);
            }
        }

        private void AddCommand(string command)
        {
            int open = command.IndexOf('(');
            int close = command.LastIndexOf(')');
            string name = (open < 0 ? command : command.Substring(0, open)).Trim();
            // Any text after the last ')', such as an @time suffix, is dropped here, so "Cmd(a)@2"
            // starts at once; the Dialogue System would instead wait until that time.
            string arguments = open < 0 ? string.Empty : command.Substring(open + 1, (close > open ? close : command.Length) - open - 1);
            Type type = FindCommandType(name);
            if (type == null)
            {
                Debug.LogWarning("Dialogue System: sequencer command '" + name + "' not found (in '" + command + "').");
                return;
            }
            List<string> parameters = arguments.Trim().Length == 0 ? new List<string>() : Split(arguments, ',');
            var component = (SequencerCommand)gameObject.AddComponent(type);
            component.Initialize(this, parameters.ToArray());
            activeCommands.Add(component);
        }

        private static Type FindCommandType(string name)
        {
            Type type;
            if (name.Length == 0)
            {
                return null;
            }
            if (commandTypes.TryGetValue(name, out type))
            {
                return type;
            }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(CommandPrefix + name);
                if (type != null && typeof(SequencerCommand).IsAssignableFrom(type) && !type.IsAbstract)
                {
                    commandTypes[name] = type;
                    return type;
                }
            }
            return null;
        }

        // Splits on the separator outside parentheses and double quotes; parts are trimmed.
        private static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var part = new StringBuilder();
            int depth = 0;
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (!quoted && c == '(')
                {
                    depth++;
                }
                else if (!quoted && c == ')')
                {
                    depth--;
                }
                if (c == separator && depth == 0 && !quoted)
                {
                    parts.Add(part.ToString().Trim());
                    part.Clear();
                }
                else
                {
                    part.Append(c);
                }
            }
            parts.Add(part.ToString().Trim());
            return parts;
        }
    }
}
