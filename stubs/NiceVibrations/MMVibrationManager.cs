// Stand-in for the vibration plug-in (MoreMountains.NiceVibrations). There is no motor: a haptic
// prints one line while haptics are active, and the continuous haptic keeps its state. Plain code
// written from the callers in src/.
using System;
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes { Selection, Success, Failure, LightImpact, MediumImpact, HeavyImpact, RigidImpact }

    public static class MMVibrationManager
    {
        static bool s_HapticsActive = true;
        static bool s_Continuous;

        public static void SetHapticsActive(bool status) { s_HapticsActive = status; }

        public static void Haptic(HapticTypes type, bool defaultToRegularVibrate = false, bool alsoRumble = false, MonoBehaviour coroutineSupport = null)
        {
            if (s_HapticsActive) Console.WriteLine("[haptic] " + type);
        }

        public static void ContinuousHaptic(float intensity, float sharpness, float duration, HapticTypes fallbackOldiOSHapticType, MonoBehaviour mono, bool alsoRumble)
        {
            s_Continuous = s_HapticsActive;
        }

        public static void StopContinuousHaptic(bool alsoRumble) { s_Continuous = false; }
    }
}
