// Does the host's part and no more: loads the plug-in as the BepInEx chainloader does, then wakes
// a ZSFX for each effect name given, as the game does when it spawns one, and prints the result.
using System;
using System.Linq;
using System.Reflection;

static void Awake(object component) =>
    component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, null);

Awake(new ImmersiveAudio.ImmersiveAudio());
foreach (var name in args)
{
    var sfx = new ZSFX { name = name };
    Awake(sfx);
    var clips = string.Join(", ", sfx.m_audioClips.Select(clip => clip.name));
    Console.WriteLine($"{name}: clips [{clips}], m_vol {sfx.m_vol}, m_minVol {sfx.m_minVol}, m_maxVol {sfx.m_maxVol}");
}
