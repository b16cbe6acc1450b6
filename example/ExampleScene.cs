/*
 * Builds a runnable scene from bare GameObjects. Build stores the model and challenge level in
 * PlayerPrefs, then adds two cameras, one object holding every manager, the player, four named
 * SpawnPools and a GameStart object. Each pool gets a factory that turns a prefab name into a new
 * object. BuildSkill and BuildZombie wire up the colliders, children and fields that the skill and
 * enemy components read, using the shared Child, Particle and Box helpers. Skill and Cast read
 * PlayerSkillControllor.Instance.playerSkillTran, so they only work once the scene has been
 * stepped far enough for PlayerSkillControllor.Init to have filled that array.
 */
using System;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// The engine's part: builds the scene from the project's own components, with blank placeholders
/// where art would be, as the engine's scene and prefabs would. The tests build theirs here too.
/// </summary>
public static class ExampleScene
{
    /// <summary>
    /// A new scene for the model and challenge level, which are kept as the player's saved state.
    /// Host.Step runs the start.
    /// </summary>
    public static void Build(int modelId, int challengeLevel)
    {
        Host.Clear();
        // Both keys are written before any component is added, so PlayerData.GetSelectedModel and
        // GetCurrentChallengeLevel return these values rather than their defaults of 101 and 1.
        PlayerPrefs.SetInt("SelectedModel", modelId);
        PlayerPrefs.SetInt("CurrentChallengeLevel", challengeLevel);

        GameObject mainCamera = new GameObject("MainCamera");
        // The camera sits 5 units up and 20 back from the origin. CameraFollow.Shake jitters
        // around whatever localPosition the camera has when a shake begins.
        mainCamera.transform.position = new Vector3(0, 5, -20);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraFollow>();
        new GameObject("UICamera").AddComponent<Camera>();

        // GameData and DailyMissionCheckManager are MonoSingletonBase types, so their Instance
        // getters find these components through FindObjectOfType instead of creating a second
        // object.
        GameObject managers = new GameObject("GameManager");
        managers.AddComponent<GameData>();
        managers.AddComponent<AudioManger>();
        managers.AddComponent<SceneParticleController>();
        managers.AddComponent<CreateSectionManager>();
        managers.AddComponent<HitControl>();
        managers.AddComponent<UIGuideControllor>();
        managers.AddComponent<DailyMissionCheckManager>();

        GameObject player = new GameObject("Player");
        player.AddComponent<PlayerController>();
        player.AddComponent<PlayerSkillControllor>();
        // The behaviour must already be on the Animator when AnimatorManager.Start runs, because
        // Start links back only the behaviours that GetBehaviours returns at that moment.
        player.AddComponent<Animator>().AddBehaviour(new AnimatorStateCallBack());
        player.AddComponent<AnimatorManager>();

        // The pools are looked up by these names elsewhere. CreateSectionManager spawns from
        // "ItemPool" by MonType, and DropItemManage spawns "HurtValue", "Power", coin and jewel
        // names, and "Fruit" or "Prop" plus an id from "DropItemPool".
        Pool("PlayerSkillPool", BuildSkill);
        Pool("ParticlePool", name => Child(null, name).gameObject.AddComponent<ParticleSystem>().transform);
        Pool("ItemPool", BuildZombie);
        Pool("DropItemPool", name =>
        {
            Transform piece = Child(null, name);
            // Only "HurtValue" needs a TextMesh, because DropHurtValue sets its text and colour.
            // Every other drop name gives an empty object.
            if (name == "HurtValue") piece.gameObject.AddComponent<TextMesh>();
            return piece;
        });

        // GameStart.Start calls PlayerSkillControllor.Init, which fills the skill array that Skill
        // and Cast index.
        new GameObject("GameStart").AddComponent<GameStart>();
    }

    /// <summary>
    /// Casts the skill and steps the scene until it has shown and hidden again, 10 s at most.
    /// </summary>
    public static void Cast(PlayerSkillType type)
    {
        GameObject skill = Skill(type);
        PlayerSkillControllor.Instance.ShowSkill(type);
        bool shown = false;
        // While shown is false the condition holds whatever activeSelf is, so the loop first waits
        // for the skill to appear. After that it runs only while the object stays active. A skill
        // that never activates uses all 500 steps.
        for (int i = 0; i < 500 && (!shown || skill.activeSelf); i++)
        {
            Host.Step();
            // The |= keeps shown true after the object deactivates, and that is what ends the
            // loop.
            shown |= skill.activeSelf;
        }
    }

    /// <summary>
    /// The object of the player's skill of that type, as PlayerSkillControllor.Init spawned it.
    /// </summary>
    public static GameObject Skill(PlayerSkillType type)
    {
        // The enum values 0 to 2 are used directly as indexes, so playerSkillTran needs at least
        // three entries.
        return PlayerSkillControllor.Instance.playerSkillTran[(int)type].gameObject;
    }

    static void Pool(string name, Func<string, Transform> prefabs)
    {
        // The GameObject's name is the key that callers pass to PoolManager.Pools.
        new GameObject(name).AddComponent<SpawnPool>().prefabs = prefabs;
    }

    static Transform Child(GameObject parent, string name)
    {
        Transform child = new GameObject(name).transform;
        // With a null parent the new object stays at the scene root, as every pool factory uses
        // it.
        if (parent != null) child.SetParent(parent.transform);
        return child;
    }

    static ParticleSystem Particle(GameObject parent, string name)
    {
        return Child(parent, name).gameObject.AddComponent<ParticleSystem>();
    }

    static BoxCollider Box(GameObject go, Vector3 size, Vector3 center)
    {
        // Size and center are set together. For example, the enemy boxes use size (2, 6, 2) with
        // center (0, 3, 0), so each box spans y 0 to 6 above its object's origin.
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = center;
        return box;
    }

    /// <summary>
    /// Three projectiles, each with an effect as its first child.
    /// </summary>
    static Transform[] Projectiles(GameObject go)
    {
        Transform[] projectiles = new Transform[3];
        for (int i = 0; i < projectiles.Length; i++)
        {
            projectiles[i] = Child(go, "Projectile" + i);
            Box(projectiles[i].gameObject, new Vector3(2, 4, 4), Vector3.zero);
            // Box adds no children, so this Effect is each projectile's only child, at index 0.
            Particle(projectiles[i].gameObject, "Effect");
        }
        return projectiles;
    }

    /// <summary>
    /// A skill prefab: the skill, a rigidbody and a trigger sized for its reach, and the children
    /// that its fields name.
    /// </summary>
    static Transform BuildSkill(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Rigidbody>();
        // small is 4 units on every side. zone is 12 wide with its center moved 6 along x, so the
        // box covers x 0 to 12 from the skill's origin, on one side only.
        Vector3 small = new Vector3(4, 4, 4), zone = new Vector3(12, 6, 4), zoneCenter = new Vector3(6, 0, 0);
        // The cases are the prefab names that skills are spawned by. A name with no case returns
        // null, and the GameObject made above is left with only a Rigidbody.
        switch (name)
        {
            case "BaoQiangSkill1": Box(go, small, Vector3.zero); go.AddComponent<BaoQiangSkill1>(); break;
            case "BaoQiangSkill2": Box(go, new Vector3(10, 6, 4), Vector3.zero); go.AddComponent<BaoQiangSkill2>().skillPS = Particle(go, "SkillPS"); break;
            case "BaoQiangSkill3": Box(go, small, Vector3.zero); go.AddComponent<BaoQiangSkill3>(); break;
            case "HuaXiaoLeiSkill1": Box(go, small, Vector3.zero); go.AddComponent<HuaXiaoLeiSkill1>().skillPS = Particle(go, "SkillPS"); break;
            case "HuaXiaoLeiSkill2":
                // The radius of 8 gives this skill the widest reach here. HuaXiaoLeiSkill3 below
                // uses a radius of 1.
                go.AddComponent<SphereCollider>().radius = 8;
                HuaXiaoLeiSkill2 ball = go.AddComponent<HuaXiaoLeiSkill2>();
                ball.ballPS = Particle(go, "BallPS");
                ball.hurtPS = Particle(go, "HurtPS");
                break;
            case "HuaXiaoLeiSkill3": go.AddComponent<SphereCollider>().radius = 1; go.AddComponent<HuaXiaoLeiSkill3>().bombTrans = Child(go, "Bomb"); break;
            case "QiaoQiaoSkill1": Box(go, small, Vector3.zero); go.AddComponent<QiaoQiaoSkill1>(); break;
            case "QiaoQiaoSkill2":
                Box(go, new Vector3(8, 6, 4), Vector3.zero);
                QiaoQiaoSkill2 area = go.AddComponent<QiaoQiaoSkill2>();
                area.leftParticle = Particle(go, "LeftParticle");
                area.rightParticle = Particle(go, "RightParticle");
                break;
            case "QiaoQiaoSkill3":
                QiaoQiaoSkill3 halves = go.AddComponent<QiaoQiaoSkill3>();
                halves.leftObj = Child(go, "Left");
                halves.rightObj = Child(go, "Right");
                // QiaoQiaoSkill3 has no collider on its root; its only boxes are on the two
                // halves.
                Box(halves.leftObj.gameObject, small, Vector3.zero);
                Box(halves.rightObj.gameObject, small, Vector3.zero);
                halves.leftPS = Particle(halves.leftObj.gameObject, "LeftPS");
                halves.rightPS = Particle(halves.rightObj.gameObject, "RightPS");
                break;
            case "WanJinYouSkill1": Box(go, zone, zoneCenter); go.AddComponent<WanJinYouSkill1>(); break;
            case "WanJinYouSkill2": Box(go, small, Vector3.zero); go.AddComponent<WanJinYouSkill2>().particle = Particle(go, "Particle"); break;
            // Neither this skill nor WuZangSkill3 has a root collider; the three projectile boxes
            // are its only colliders.
            case "WanJinYouSkill3": go.AddComponent<WanJinYouSkill3>().moveObjs = Projectiles(go); break;
            case "WuZangSkill1": Box(go, zone, zoneCenter); go.AddComponent<WuZangSkill1>().particle = Particle(go, "Particle"); break;
            case "WuZangSkill2": Box(go, small, Vector3.zero); go.AddComponent<WuZangSkill2>().particle = Particle(go, "Particle"); break;
            case "WuZangSkill3": go.AddComponent<WuZangSkill3>().moveObjs = Projectiles(go); break;
            default: return null;
        }
        return go.transform;
    }

    /// <summary>
    /// An enemy prefab: rigidbody and ZombieObs, its two colliders (the item one on the Ignore
    /// Raycast layer, 2), a model with renderer, Animator and ZombieAnimator, and a health bar.
    /// </summary>
    static Transform BuildZombie(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Rigidbody>();
        ZombieObs zombie = go.AddComponent<ZombieObs>();
        zombie.hasBeAttackToFly = true;
        Transform item = Child(go, "ItemCollider");
        item.gameObject.layer = 2;
        Box(item.gameObject, new Vector3(2, 6, 2), new Vector3(0, 3, 0));
        Transform beAttack = Child(go, "BeAttackCollider");
        // The tag must be defined in the project's tag list, otherwise assigning it throws.
        beAttack.gameObject.tag = "ZombieBeAttack";
        Box(beAttack.gameObject, new Vector3(2, 6, 2), new Vector3(0, 3, 0));
        Transform model = Child(go, "Model");
        model.gameObject.AddComponent<SkinnedMeshRenderer>();
        model.gameObject.AddComponent<Animator>();
        // ZombieAnimator.Init has to run before any other ZombieAnimator call, since its Animator
        // field stays null until then.
        zombie.zombieAnimtor = model.gameObject.AddComponent<ZombieAnimator>();
        zombie.bloodProgress = Child(go, "BloodBar").gameObject.AddComponent<ProgressBarNoMask>();
        // SetProgress scales this child along x; for example, 0.5 halves its width.
        zombie.bloodProgress.bar = Child(zombie.bloodProgress.gameObject, "Bar");
        return go.transform;
    }
}
