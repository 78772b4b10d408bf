// Stand-in for ControlFreak2, a touch-input asset: its axes hand on to the engine stand-in's Input.
namespace ControlFreak2
{
    public static class CF2Input
    {
        public static float GetAxis(string name) => UnityEngine.Input.GetAxis(name);
    }
}
