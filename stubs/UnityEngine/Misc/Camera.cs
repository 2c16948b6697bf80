// Stand-in for the Unity engine: Camera (state only); main is the one tagged "MainCamera".
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
                return tagged != null ? tagged.GetComponent<Camera>() : null;
            }
        }
    }
}
