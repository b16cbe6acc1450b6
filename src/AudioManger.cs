using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays each sound through an AudioSource of its own, on a child object named after the sound.
/// </summary>
public class AudioManger : MonoBehaviour
{
    public static AudioManger Instance;

    public enum SoundName
    {
        AotemanAisiSkill1, AotemanAisiSkill1Sound, AotemanAisiSkill2, AotemanAisiSkill2Sound, AotemanAisiSkill3, AotemanAisiSkill3Sound,
        AotemanChudaiSkill1, AotemanChudaiSkill1Sound, AotemanChudaiSkill2, AotemanChudaiSkill2Sound, AotemanChudaiSkill3,
        AotemanMotherSkill1, AotemanMotherSkill1Sound, AotemanMotherSkill2, AotemanMotherSkill2Sound, AotemanMotherSkill3, AotemanMotherSkill3Sound,
        AotemanSaiwenSkill1, AotemanSaiwenSkill1Sound, AotemanSaiwenSkill2, AotemanSaiwenSkill2Sound, AotemanSaiwenSkill3, AotemanSaiwenSkill3Sound,
        AotemanTailuoSkill1, AotemanTailuoSkill1Sound, AotemanTailuoSkill2, AotemanTailuoSkill2Sound, AotemanTailuoSkill3, AotemanTailuoSkill3Sound,
        ZombieAttack, ZombieAttackFail, ZombieDead, ZombieHurt, ZombieShow
    }

    private Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

    void Awake()
    {
        Instance = this;
    }

    public void PlaySound(SoundName name, float delay = 0f)
    {
        GetSource(name.ToString()).PlayDelayed(delay);
    }

    /// <summary>
    /// Plays the zombie type's own version of the sound. The type comes as an Enum, so that
    /// PlaySound(name, 0) still reads as a delay of 0.
    /// </summary>
    public void PlaySound(SoundName name, System.Enum zombieType)
    {
        GetSource(name + "_" + zombieType).PlayDelayed(0f);
    }

    public void StopSound(SoundName name)
    {
        GetSource(name.ToString()).Stop();
    }

    private AudioSource GetSource(string soundName)
    {
        AudioSource source;
        if (!sources.TryGetValue(soundName, out source))
        {
            GameObject go = new GameObject(soundName);
            go.transform.parent = transform;
            source = go.AddComponent<AudioSource>();
            sources[soundName] = source;
        }
        return source;
    }
}
