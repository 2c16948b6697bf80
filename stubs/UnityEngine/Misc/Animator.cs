// Stand-in for the Unity engine: Animator, animation parameters and state behaviours (state only, nothing plays).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;

        // The animator's state behaviours (in the engine they come from its controller asset).
        [SerializeField]
        private List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

        private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();

        // FNV-1a of the UTF-16 code units: the same name always gives the same id.
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return (int)hash;
            }
        }

        public void AddBehaviour(StateMachineBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            return (T)behaviours.Find(behaviour => behaviour is T);
        }

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour
        {
            return behaviours.FindAll(behaviour => behaviour is T).ConvertAll(behaviour => (T)behaviour).ToArray();
        }

        // A trigger stays set until a transition would consume it; none runs here.
        public void SetTrigger(int id) => parameters[id] = true;

        public void SetBool(int id, bool value) => parameters[id] = value;
        public bool GetBool(int id) => Get<bool>(id);

        private T Get<T>(int id)
        {
            return parameters.TryGetValue(id, out object value) && value is T typed ? typed : default;
        }
    }
}
