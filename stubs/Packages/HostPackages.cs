// Stand-in engine's host hooks for the package replacements (LeanPool, Koreographer): host only,
// never used by src/.
using Lean;
using SonicBloom.Koreo;

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>Host only: loads the Koreography track; each mark fires its id's callbacks when play time (from now) reaches it.</summary>
        public static void LoadKoreography(params (float time, string eventId)[] marks)
        {
            Koreographer.Instance.Load(marks);
        }

        static partial void StepPackages()
        {
            LeanPool.Step(Time.deltaTime);
            Koreographer.Instance.Step(Time.deltaTime);
        }

        static partial void ResetPackages()
        {
            LeanPool.Reset();
            Koreographer.Reset();
        }
    }
}
