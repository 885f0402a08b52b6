/*
 * Checks the plug-in's patch on ZSFX.Awake. The static constructor wakes the plug-in once, and
 * each test then wakes a named ZSFX through reflection. The tests check that listed effects get a
 * single bundle clip at volume 5, while other effects keep what they had.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ImmersiveAudioTests
{
    // The plug-in patches for the whole process, so its Awake runs once, as BepInEx runs it.
    static ImmersiveAudioTests() => Awake(new ImmersiveAudio.ImmersiveAudio());

    /// <summary>
    /// Both Awake methods are private instance methods, so the lookup needs these flags; if none is
    /// found, Invoke on the null result throws.
    /// </summary>
    private static void Awake(object component) =>
        component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, null);

    private static void AssertReplaced(string name, string clip)
    {
        var sfx = new ZSFX { name = name };
        Awake(sfx);
        // Exactly one clip is expected, the bundle asset of that name, in place of the default
        // empty array.
        Assert.Equal(new[] { clip }, sfx.m_audioClips.Select(c => c.name));
        Assert.Equal(new[] { 5f, 5f, 5f }, new[] { sfx.m_vol, sfx.m_minVol, sfx.m_maxVol });
    }

    [Fact]
    public void CombatSoundsGetTheBundleClipAtVolumeFive()
    {
        // Names with the "(Clone)" or " 2" endings that Unity gives copies are still expected to
        // be replaced.
        AssertReplaced("sfx_crit(Clone)", "VisceralCrit.mp3");
        AssertReplaced("sfx_perfectblock 2", "ThunderousParry.mp3");
        AssertReplaced("sfx_metal_shield_blocked", "BlockSfx.mp3");
        AssertReplaced("sfx_wood_blocked", "BlockSfx.mp3");
    }

    [Fact]
    public void GoblinDeathsGetTheBundleClipAtVolumeFive()
    {
        AssertReplaced("sfx_goblin_death", "GoblinDeathSfx.mp3");
        AssertReplaced("sfx_GoblinShaman_death", "GoblinDeathSfx.mp3");
        // The brute is expected to get a different clip from the other goblins.
        AssertReplaced("sfx_goblinbrute_death", "YagluthDeath.mp3");
    }

    /// <summary>
    /// "sfx_critical" begins like "sfx_crit" yet must stay unchanged.
    /// </summary>
    [Theory]
    [InlineData("sfx_arrow_hit")]
    [InlineData("sfx_critical")]
    public void OtherEffectsKeepTheirOwnClipsAndVolumes(string name)
    {
        var own = new AudioClip { name = "own.wav" };
        // Volumes other than the defaults show that the patch leaves them alone rather than
        // resetting them.
        var sfx = new ZSFX { name = name, m_audioClips = new[] { own }, m_vol = 0.5f, m_minVol = 0.4f, m_maxVol = 0.6f };
        Awake(sfx);
        Assert.Same(own, Assert.Single(sfx.m_audioClips));
        Assert.Equal(new[] { 0.5f, 0.4f, 0.6f }, new[] { sfx.m_vol, sfx.m_minVol, sfx.m_maxVol });
    }
}
