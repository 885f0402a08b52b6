/*
 * Loads an asset bundle embedded in the plugin assembly, then uses Harmony to add a postfix to
 * ZSFX.Awake. The postfix trims the sound object's name to its base form and, for a few known
 * names, replaces the object's clips with one clip from the bundle and sets its volume fields to
 * 5. The bundle is assigned before PatchAll runs, so the postfix can read the static field.
 */
using BepInEx;
using HarmonyLib;
using System.Linq;
using UnityEngine;
using System.Reflection;

namespace ImmersiveAudio
{
    [BepInPlugin("ExampleAuthor.ImmersiveAudio", "ImmersiveAudio", "1.0.0")]
    public class ImmersiveAudio : BaseUnityPlugin
    {
        /// <summary>
        /// Static so the nested static patch class can reach it; assigned once in Awake.
        /// </summary>
        private static AssetBundle assetBundle;

        private void Awake()
        { 
            var assembly = Assembly.GetExecutingAssembly();
            // Manifest resource names carry a namespace prefix, so the bundle is matched by suffix
            // and the first match is taken.
            var resourceName = assembly.GetManifestResourceNames()
                .FirstOrDefault(str => str.EndsWith("immersiveparryandcrit"));

            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                assetBundle = AssetBundle.LoadFromStream(stream);
            }
            
            // PatchAll scans this assembly for HarmonyPatch classes, which applies
            // ZSFX_Awake_Patch.
            new Harmony("ExampleAuthor.ImmersiveAudio").PatchAll(assembly);
        }

        [HarmonyPatch(typeof(ZSFX), "Awake")]
        private static class ZSFX_Awake_Patch
        {
            /// <summary>
            /// Runs after the game's own Awake, so the values set here replace whatever that method
            /// configured.
            /// </summary>
            private static void Postfix(ZSFX __instance)
            {
                string zSFXName = GetZSFXName(__instance);
                switch (zSFXName)
                {
                    case "sfx_crit":
                        var visceralCritSound = assetBundle.LoadAsset<AudioClip>("VisceralCrit.mp3");
                        // A one-element array means every play of this effect uses the bundle
                        // clip.
                        __instance.m_audioClips = new AudioClip[1] { visceralCritSound };
                        __instance.m_maxVol = 5;
                        __instance.m_minVol = 5;
                        __instance.m_vol = 5;
                        break;
                    case "sfx_perfectblock":
                        var thunderousParrySound = assetBundle.LoadAsset<AudioClip>("ThunderousParry.mp3");
                        __instance.m_audioClips = new AudioClip[1] { thunderousParrySound };
                        __instance.m_maxVol = 5;
                        __instance.m_minVol = 5;
                        __instance.m_vol = 5;
                        break;
                    case "sfx_metal_shield_blocked":
                        var blockSfx = assetBundle.LoadAsset<AudioClip>("BlockSfx.mp3");
                        __instance.m_audioClips = new AudioClip[1] { blockSfx };
                        __instance.m_maxVol = 5;
                        __instance.m_minVol = 5;
                        __instance.m_vol = 5;
                        break;
                    // Wooden blocks reuse the same clip as metal shield blocks.
                    case "sfx_wood_blocked":
                        var blockWoodSfx = assetBundle.LoadAsset<AudioClip>("BlockSfx.mp3");
                        __instance.m_audioClips = new AudioClip[1] { blockWoodSfx };
                        __instance.m_vol = 2.5f;
                        __instance.m_vol = 5;
                        __instance.m_maxVol = 5;
                        __instance.m_minVol = 5;
                        break;
                    // Both names fall through to one case and share the goblin death clip.
                    case "sfx_GoblinShaman_death":
                    case "sfx_goblin_death":
                        var goblinDeathSfx = assetBundle.LoadAsset<AudioClip>("GoblinDeathSfx.mp3");
                        __instance.m_audioClips = new AudioClip[1] { goblinDeathSfx };
                        __instance.m_vol = 2.5f;
                        __instance.m_vol = 5;
                        __instance.m_maxVol = 5;
                        __instance.m_minVol = 5;

                        break;
                    case "sfx_goblinbrute_death":
                        var yagluthDeathSfx = assetBundle.LoadAsset<AudioClip>("YagluthDeath.mp3");
                        __instance.m_audioClips = new AudioClip[1] { yagluthDeathSfx };
                        __instance.m_vol = 2.5f;
                        __instance.m_vol = 5;
                        __instance.m_maxVol = 5;
                        __instance.m_minVol = 5;

                        // Names with no matching case leave the instance unchanged.
                        break;


                }
            }
        }
        /// <summary>
        /// Cuts the name at the first '(' or space, so "sfx_crit(Clone)" becomes "sfx_crit" and
        /// "sfx_goblin_death 1" becomes "sfx_goblin_death"; names with neither character come back
        /// whole.
        /// </summary>
        private static string GetZSFXName(ZSFX zsfx)
        {
            string name = zsfx.name;
            int cutIndex = name.IndexOfAny(new char[]
            {
                '(',
                ' '
            });
            if (cutIndex != -1)
            {
                return name.Remove(cutIndex);
            }
            return name;
        }
    }
}
