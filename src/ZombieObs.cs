/*
 * Drives one pooled zombie enemy. Init caches components and must run before SetData, whose facing
 * check reads the transforms Init stores. SetData loads per-id stats and resets flags, and the
 * StartMove coroutine then allows hits and movement after the birth delay. Each FixedUpdate turns
 * the zombie toward the player, ticks the hit, attack and cooldown timers, and either walks toward
 * the player or starts an Attack coroutine when in range. Hits lower hp or launch the zombie, Dead
 * grants rewards and drops, and DisapperAfterDead dissolves the zombie and despawns it, while
 * freeze, pause, bullet time and AddForce temporarily override velocity and animator speed.
 */
using DG.Tweening;
using UnityEngine;
using PathologicalGames;
using System.Collections;

public class ZombieObs : ItemBase
{
    /// <summary>
    /// Dissolve material. Init searches child SkinnedMeshRenderers for it when unset, and its
    /// _SliceAmount runs from 0 to 1 while the corpse disappears.
    /// </summary>
    public Material zombieMaterial;
    public BoxCollider itemCollider, beAttackCollider;
    public Rigidbody thisRigid;
    public ProgressBarNoMask bloodProgress;

    protected SpawnPool particlePool;
    private Transform thisTransform, playerTransform;//骷髅tranform避免重复GetComponent
    public ZombieAnimator zombieAnimtor;
    public bool hasBornAnimation;//是否有出生动画
    public bool hasBeAttackToFly;//是否有被受击起飞动画
    /// <summary>
    /// SetData sets this false and only StartMove sets it true. BeAttack, BeFlyBombDamage and
    /// BeObstacleHurt ignore the zombie until then.
    /// </summary>
    public bool isCanBeAttacke;//出生动画播摆期间和普通运动，不可以被打
    /// <summary>
    /// Set by BeAttackToFly and cleared by LayDownToIdle. Dead also reads it to decide whether to
    /// stop the body and play the death pose.
    /// </summary>
    public bool isLaydown;//对于特殊情况的判断，受击起飞后趴地的这段时间不可以被打
    [SerializeField]
    private float distanceToPlayer;//人和僵尸距离
    [HideInInspector]
    public bool isFrozen;
    private float frozenCountTime;
    protected float curMoveSpeed;//当前移动速度，受击动作时为0
    protected float attackMoveSpeed;//攻击移动速度，攻击时会有冲刺效果
    protected float getShootTime;//受击时间
    private float attackTime;//普通攻击时间
    private float attackNotMoveTime;//攻击不能移动的时间
    /// <summary>
    /// Velocity saved by BeFrozen and restored when the freeze countdown ends.
    /// </summary>
    private Vector3 preVelocity;
    public bool isMoving = true;
    /// <summary>
    /// Velocity built each FixedUpdate; it stays zero inside attack range, which is one condition
    /// for starting an attack.
    /// </summary>
    public Vector3 moveDelta = Vector3.zero;
    protected float scaleTime = 1;//时间缩放
    protected Vector3 moveDiretion = Vector3.zero;//移动方向
    /// <summary>
    /// Negative, so a hit zombie drifts slightly away from the player: -0.1 times moveDiretion.x of
    /// 1 gives x velocity -0.1 for getShootTime.
    /// </summary>
    protected float getShootMoveSpeed = -0.1f;//受击后的移动速度

    private Camera uiCamera, mainCamera;

    /////////////////////////////////////////////////////////////////////
    ////////////						刷新都需要在SetData里置空
    /////////////////////////////////////////////////////////////////////
    public float hp, maxhp, moveSpeed, attackValue, attackCoolTime, attackRange;//根据id读取的僵尸数据
    public float flyBombDamagePercent;//被炸弹炸飞损血百分比
    public string dropFruitArr, dropFruitRateArr;//掉落特殊水果
    public string dropPropArr, dropPropRateArr;//掉落道具
    public float attackFlyDistance;//被攻击起飞距离
    public float attackFlyLayDownTime;//被攻击起飞趴地时间
    ////////////////////
    public int addMP;//击杀增加的MP
    public int addCoin;//击杀增加的金币
    public int addJewel;
    public int addScore;//击杀增加的分数
    public float addCoinRate;//掉落金币概率
    public float addJewelRate;//掉落钻石概率
    public ZombieType zombieType;//僵尸类型

    private SkinnedMeshRenderer mr;

    private Transform bulletParticleTrans;

    /// <summary>
    /// Returns early while paused, halted, frozen or inactive, so the timers below also stop
    /// counting in those states.
    /// </summary>
    void FixedUpdate()
    {
        if (GameData.Instance.IsPause || !isMoving)
            return;
        if (isFrozen)
            return;
        if (!isActive)
            return;

        CheckFaceToPlayer();

        //受击或攻击结束后恢复移动速度
        if (curMoveSpeed == getShootMoveSpeed && getShootTime < 0)
            curMoveSpeed = moveSpeed;
        else if (curMoveSpeed == attackMoveSpeed && attackNotMoveTime < 0)
            curMoveSpeed = moveSpeed;

        // Timers count down in seconds scaled by bullet time. The speed recovery checks run before
        // this tick, so speed is restored on the step after a timer drops below zero.
        float scaledDelta = Time.deltaTime * GameData.Instance.bulletTime;
        if (getShootTime > 0)
            getShootTime -= scaledDelta;
        if (attackNotMoveTime > 0)
            attackNotMoveTime -= scaledDelta;
        if (attackTime > 0)
            attackTime -= scaledDelta;

        moveDelta = Vector3.zero;
        // Outside attack range the zombie moves toward the player; for example, speed 3 facing
        // right at bulletTime 0.5 gives velocity x 1.5. The walk animation plays only once the
        // rigidbody's actual speed exceeds 1.
        if (Mathf.Abs(distanceToPlayer) > attackRange)
        {
            //不在攻击范围内，向玩家移动
            moveDelta.x = curMoveSpeed * moveDiretion.x * GameData.Instance.bulletTime;
            if (Mathf.Abs(thisRigid.velocity.x) > 1)
                zombieAnimtor.Walk();
            else
                zombieAnimtor.Idle();
        }
        else
        {
            zombieAnimtor.Idle();
            // attackTime is reset to attackCoolTime before the coroutine starts, so only one
            // attack begins per cooldown.
            if (moveDelta == Vector3.zero && attackTime <= 0)
            {
                attackTime = attackCoolTime;
                StartCoroutine(Attack());
            }
        }
        // Velocity is overwritten on every active step, so velocities set elsewhere last only
        // while isMoving is false or the zombie is frozen.
        thisRigid.velocity = moveDelta;

        UpdateDistanceToPlayer(distanceToPlayer);

        if (bloodProgress != null)
        {
            // Keeps the health bar above the zombie by mapping a point offset by (-2, 9) from its
            // position into UI camera space.
            bloodProgress.transform.position = GetUIPos(transform.position + new Vector3(-2, 9));
        }
    }
    /// <summary>
    /// 世界坐标转换为UI坐标
    /// </summary>
    private Vector3 GetUIPos(Vector3 worldPos)
    {
        // Depth is dropped before and after the conversion into UI camera space, so the bar stays
        // on the UI plane.
        Vector3 screenPos = mainCamera.WorldToScreenPoint(worldPos);
        screenPos.z = 0;
        Vector3 uiPos = uiCamera.ScreenToWorldPoint(screenPos);
        uiPos.z = 0;
        return uiPos;
    }
    /// <summary>
    /// Called every movement step with the signed player distance; it is empty here and subclasses
    /// can override it.
    /// </summary>
    protected virtual void UpdateDistanceToPlayer(float distance)
    {
    }
    /// <summary>
    /// 面向玩家
    /// </summary>
    private void CheckFaceToPlayer()
    {
        // A distance of exactly 0 counts as the player being on the left. The moveDiretion set
        // here is reversed by knockback and used by obstacle pushes.
        distanceToPlayer = thisTransform.position.x - playerTransform.position.x;
        if (distanceToPlayer < 0)
        {
            thisTransform.localRotation = Quaternion.Euler(0, 0, 0);
            moveDiretion = Vector3.right;
            if (bloodProgress != null)
                bloodProgress.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            thisTransform.localRotation = Quaternion.Euler(0, 180, 0);
            moveDiretion = Vector3.left;
            if (bloodProgress != null)
                bloodProgress.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
    }
    /// <summary>
    /// Also re-enables the colliders that Dead turned off, so a reused pooled zombie can be hit
    /// again.
    /// </summary>
    public override void Init()
    {
        base.Init();
        if (particlePool == null)
        {
            particlePool = PoolManager.Pools["ParticlePool"];
        }

        if (thisRigid == null)
            thisRigid = GetComponent<Rigidbody>();
        if (zombieMaterial == null)
        {
            SearchMaterial(transform);
        }
        if (zombieMaterial != null)
        {
            // Resets the dissolve to fully visible, because a despawned zombie was left at 1.
            zombieMaterial.SetFloat("_SliceAmount", 0);
        }

        //collider
        if (itemCollider == null || beAttackCollider == null)
        {
            itemCollider = transform.FindChild("ItemCollider").GetComponent<BoxCollider>();
            beAttackCollider = transform.FindChild("BeAttackCollider").GetComponent<BoxCollider>();
        }
        if (itemCollider != null && beAttackCollider != null)
        {
            itemCollider.enabled = true;
            beAttackCollider.enabled = true;
        }

        zombieAnimtor.Init();
        thisTransform = transform;
        playerTransform = PlayerController.Instance.transform;
    }
    /// <summary>
    /// Searches the hierarchy depth-first for a child with a SkinnedMeshRenderer and takes that
    /// renderer's material.
    /// </summary>
    private void SearchMaterial(Transform parent)
    {
        for (int i = 0, imax = parent.childCount; i < imax; i++)
        {
            if ((mr = parent.GetChild(i).GetComponent<SkinnedMeshRenderer>()) != null)
            {
                zombieMaterial = mr.material;
                return;
            }
            SearchMaterial(parent.GetChild(i));
        }
    }
    /// <summary>
    /// Reloads every per-id stat and resets the state flags so that a reused instance starts fresh.
    /// Movement stays off until StartMove turns it on.
    /// </summary>
    public override void SetData(int id)
    {
        this.id = id;
        base.SetData(id);

        //zombie数据
        hp = ZombieItemData.Instance.GetHP(id);
        moveSpeed = ZombieItemData.Instance.GetMoveSpeed(id);
        attackValue = ZombieItemData.Instance.GetDamage(id);
        attackCoolTime = ZombieItemData.Instance.GetCoolTime(id);
        dropFruitArr = ZombieItemData.Instance.GetDropFruitArr(id);
        dropFruitRateArr = ZombieItemData.Instance.GetDropFruitRateArr(id);
        dropPropArr = ZombieItemData.Instance.GetDropPropArr(id);
        dropPropRateArr = ZombieItemData.Instance.GetDropPropRateArr(id);
        flyBombDamagePercent = ZombieItemData.Instance.GetFlyBombDamagePercent(id);
        attackFlyDistance = ZombieItemData.Instance.GetAttackFlyDistance(id);
        attackFlyLayDownTime = ZombieItemData.Instance.GetAttackFlyLayDownTime(id);
        // maxhp is copied from the freshly loaded hp, so the bar fraction hp/maxhp starts at 1.
        maxhp = hp;
        attackRange = ZombieItemData.Instance.GetAttackRange(id);
        curMoveSpeed = moveSpeed;
        attackTime = 0;

        addCoin = ZombieItemData.Instance.GetAddCoin(id);
        // Coins per kill double when the permanent double-coin flag equals 1, so 5 becomes 10.
        if (SingletonBase<PlayerData>.Instance.GetForeverDoubleCoin() == 1)
            addCoin *= 2;
        addJewel = ZombieItemData.Instance.GetAddJewel(id);
        addMP = ZombieItemData.Instance.GetAddMP(id);
        addScore = ZombieItemData.Instance.GetAddScore(id);
        addCoinRate = ZombieItemData.Instance.GetAddCoinRate(id);
        addJewelRate = ZombieItemData.Instance.GetAddJewelRate(id);

        // The type string must exactly match a ZombieType member name, because Enum.Parse throws
        // otherwise.
        zombieType = (ZombieType)System.Enum.Parse(typeof(ZombieType), ZombieItemData.Instance.GetMonType(id));

        isActive = true;
        isMoving = false;
        isCanBeAttacke = false;
        isLaydown = false;
        zombieAnimtor.IsDead = false;
        isFrozen = false;
        zombieAnimtor.SetSpeed(1);

        if (hasBornAnimation)
            zombieAnimtor.Born();

        if (bloodProgress != null)
        {
            mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
            uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();

            bloodProgress.gameObject.SetActive(false);
            bloodProgress.SetProgress(1);
        }

        CheckFaceToPlayer();
        // Started by name, and it is the only place where isCanBeAttacke becomes true.
        StartCoroutine("StartMove");
    }
    public override void Reset()
    {
        base.Reset();
    }
    /// <summary>
    /// Waits 1 second when there is a birth animation and one frame otherwise, then allows hits.
    /// After 0.2 seconds more it starts walking only if the guide controller allows zombies to
    /// move.
    /// </summary>
    IEnumerator StartMove()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ZombieShow, zombieType);
        if (hasBornAnimation)
        {
            yield return new WaitForSeconds(1);
        }
        else
            yield return 0;

        isCanBeAttacke = true;

        yield return new WaitForSeconds(0.2f);
        // Stops here if the zombie died during the wait, so a dead zombie is never set walking.
        if (!isActive) yield break;
        if (UIGuideControllor.Instance.IsZombieMove)
        {
            zombieAnimtor.Walk();
            isMoving = true;
        }
        else
        {
            zombieAnimtor.Idle();
            isMoving = false;
        }
        if (bloodProgress != null)
        {
            bloodProgress.gameObject.SetActive(true);
        }
    }
    public override void GetItem()
    {
        base.GetItem();
    }
    /// <summary>
    /// Holds speed at attackMoveSpeed for 1.5 scaled seconds and resolves the hit after a 0.3
    /// second windup stretched by bullet time, so the windup lasts 0.6 seconds at bulletTime 0.5.
    /// </summary>
    IEnumerator Attack()
    {
        zombieAnimtor.StandAttack();
        attackNotMoveTime = 1.5f;
        curMoveSpeed = attackMoveSpeed;
        yield return new WaitForSeconds(0.3f / GameData.Instance.bulletTime);

        if (isActive)
        {
            // Range is checked again at the moment of the hit, so a player who moved away during
            // the windup gets the miss sound instead of damage.
            if (Mathf.Abs(distanceToPlayer) <= attackRange)
            {
                AudioManger.Instance.PlaySound(AudioManger.SoundName.ZombieAttack, zombieType);
                PlayerController.Instance.BeAttack(attackValue);
            }
            else
            {
                AudioManger.Instance.PlaySound(AudioManger.SoundName.ZombieAttackFail);
            }
        }
    }
    /// <summary>
    /// 僵尸受击,返回是否攻击成功
    /// </summary>
    /// <param name="damage">伤害数值</param>
    /// <param name="hurtPos">产生的受击屏幕震动射线起点</param>
    /// <param name="isCritical">是否暴击</param>
    /// <param name="isAttackToFly">受击是否击飞</param>
    /// <returns></returns>
    public bool BeAttack(float damage, Vector3 hurtPos, bool isCritical = false, bool isAttackToFly = false, BeAttackType beattacktype = BeAttackType.LightAttack)
    {
        // Returns false with no effect while the zombie is inactive, still being born, or lying
        // down after a knockback.
        if (!isActive || !isCanBeAttacke || isLaydown)//趴地后的x---s时间不可打
            return false;

        hp -= damage;
        if (bloodProgress != null)
            bloodProgress.SetProgress(hp / maxhp);
        // Types whose name contains Boss still lose hp but skip the stagger, slowdown and
        // knockback.
        if (!zombieType.ToString().Contains("Boss"))
        {
            getShootTime = 0.5f;
            curMoveSpeed = getShootMoveSpeed;
            if (isAttackToFly && hasBeAttackToFly)//被击飞
            {
                BeAttackToFly();
            }
            else
            {
                zombieAnimtor.BeAttack();
            }
        }

        //飘数字特效
        SingletonBase<DropItemManage>.Instance.DropHurtValue(transform.position + new Vector3(0, 3, 0), (int)damage, isCritical);

        // hp is not clamped; any value of 0 or below runs Dead.
        if (hp <= 0)
        {
            Dead();
        }
        else
        {
            //攻击特效
            AudioManger.Instance.PlaySound(AudioManger.SoundName.ZombieHurt);
            string particleName = "FX_shouji01_hg";
            // Hard and skill hits use the second hit particle, while light hits keep the first.
            if (beattacktype == BeAttackType.HardAttack || beattacktype == BeAttackType.SkillAttack)
                particleName = "FX_shouji02_hg";

            SceneParticleController.Instance.PlayParticle(particleName, transform.position + new Vector3(-1, 3, -6), 1.5f);
        }
        return true;
    }
    /// <summary>
    /// 僵尸受击起飞
    /// </summary>
    public void BeAttackToFly()
    {
        // Ignored while already lying down. Otherwise it launches the zombie opposite moveDiretion
        // at attackFlyDistance plus a random 0 to 6; for example, 10 plus 3 gives 13 units per
        // second backward.
        if (isLaydown)
            return;
        isMoving = false;
        isLaydown = true;//趴地后的x---s时间不可打
        zombieAnimtor.BeAttackToFly();
        thisRigid.velocity = -1 * moveDiretion * (attackFlyDistance + Random.value * 6);
        //防止受到煮过起飞多次执行动画
        StopCoroutine("LayDownToIdle");
        StartCoroutine("LayDownToIdle");
    }
    /// <summary>
    /// Stops the slide after 0.4 seconds and plays the get-up 0.5 seconds later. After
    /// attackFlyLayDownTime it turns movement and hits back on, and each wait checks isActive again
    /// so a zombie killed meanwhile stays down.
    /// </summary>
    IEnumerator LayDownToIdle()
    {
        yield return new WaitForSeconds(0.4f);
        thisRigid.velocity = Vector3.zero;
        if (isActive)
        {
            yield return new WaitForSeconds(0.5f);
            if (!isActive) yield break;
            zombieAnimtor.FlyToIdle();
            yield return new WaitForSeconds(attackFlyLayDownTime);
            if (!isActive) yield break;
            isMoving = true;
            isLaydown = false;
        }
    }
    /// <summary>
    /// 被炸弹炸飞后的伤害
    /// </summary>
    public void BeFlyBombDamage()
    {
        if (!isActive || !isCanBeAttacke) return;
        // Damage is a fraction of max hp, so 0.25 on 200 max hp removes 50. It applies to bosses
        // too and does not check isLaydown.
        hp -= flyBombDamagePercent * maxhp;
        if (bloodProgress != null)
            bloodProgress.SetProgress(hp / maxhp);

        getShootTime = 0.5f;
        curMoveSpeed = getShootMoveSpeed;

        if (hp <= 0)
        {
            Dead();
        }
        else
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.ZombieHurt);
            zombieAnimtor.BeAttack();
        }
    }
    /// <summary>
    /// 被障碍物顶飞
    /// </summary>
    public void BeObstacleHurt()
    {
        if (!isActive || !isCanBeAttacke) return;

        // Tweens local x by 10 units toward the player over 0.3 seconds, relative to the current
        // position.
        thisTransform.DOLocalMoveX(10 * moveDiretion.x, 0.3f).SetRelative(true);
    }
    /// <summary>
    /// 僵尸死亡
    /// </summary>
    public void Dead()
    {
        // Guarded by isActive, so a second call does nothing. Clearing isActive below also stops
        // FixedUpdate, further hits and the pending coroutine steps that check it.
        if (!isActive) return;

        if (bloodProgress != null)
            bloodProgress.gameObject.SetActive(false);
        StopBulletTime();

        if (itemCollider != null && beAttackCollider != null)
        {
            itemCollider.enabled = false;
            beAttackCollider.enabled = false;
        }

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ZombieDead);
        isActive = false;
        // A zombie killed during a knockback keeps its velocity and pose; only a standing one gets
        // the death flag and a stopped, sleeping rigidbody.
        if (!isLaydown)
        {
            zombieAnimtor.IsDead = true;
            thisRigid.velocity = Vector3.zero;
            thisRigid.Sleep();
        }
        StartCoroutine("DisapperAfterDead");

        // After a win the corpse still disappears, but no kill counts, score, MP or drops are
        // granted.
        if (GameData.Instance.IsWin) return;

        //击杀统计	
        GameData.Instance.curKillCount++;

        if (zombieType.ToString().Contains("Boss"))
        {
            //房间内击杀统计
            GameData.Instance.curKillBossCount++;

            //boss每日任务击杀检测
            MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillBoss);
        }

        //僵尸每日任务击杀检测
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillZombie);

        GameData.Instance.curScore += addScore;//增加分数
        GameData.Instance.curMp += addMP;//增加MP

        if (QualitySetting.deviceQualityLevel != DeviceQualityLevel.Low)
        { //掉落蓝
            SingletonBase<DropItemManage>.Instance.DropPower(transform.position);
        }

        // Random.value lies in 0 to 1, so a rate of 0.3 drops coins about 30% of the time and a
        // rate of 1 always drops them.
        if (Random.value <= addCoinRate)//掉落金币概率
        {
            GameData.Instance.curCoin += addCoin;//增加金币

            //显示掉落金币
            SingletonBase<DropItemManage>.Instance.DropItem(PlayerData.ItemType.Coin, transform.position, addCoin);
        }

        if (Random.value <= addJewelRate)
        {
            GameData.Instance.curJewel += addJewel;//钻石

            //显示掉落钻石
            SingletonBase<DropItemManage>.Instance.DropItem(PlayerData.ItemType.Jewel, transform.position, addJewel);
        }

        // Drops happen only when both the item list and the rate list are non-empty; the strings
        // are passed on unparsed.
        if (!string.IsNullOrEmpty(dropFruitArr) && !string.IsNullOrEmpty(dropFruitRateArr))
        {//掉落水果
            SingletonBase<DropItemManage>.Instance.DropFruit(transform.position, dropFruitArr, dropFruitRateArr);
        }

        if (!string.IsNullOrEmpty(dropPropArr) && !string.IsNullOrEmpty(dropPropRateArr))
        {//掉落道具
            SingletonBase<DropItemManage>.Instance.DropProp(transform.position, dropPropArr, dropPropRateArr);
        }
        HitControl.Instance.AddKillCount();
    }
    /// <summary>
    /// Plays the death effects and removes the zombie from the section list after 1 second. After
    /// 0.5 seconds more it dissolves the zombie over 2 seconds and then returns it to its pool.
    /// </summary>
    IEnumerator DisapperAfterDead()
    {
        //死亡特效
        SceneParticleController.Instance.PlayParticle("FX_siwang01_hg", transform.position + new Vector3(1, 0.3f, -2), 4f);

        // Types other than skull, spider and zombie get a second death particle.
        if (zombieType != ZombieType.skull && zombieType != ZombieType.spider && zombieType != ZombieType.zombie)
            SceneParticleController.Instance.PlayParticle("FX_siwang02_hg", transform.position + new Vector3(0, 0.3f, -2), 1f);

        yield return new WaitForSeconds(1);

        //从场景中移除
        CreateSectionManager.Instance.RemoveZombieFromList(transform);

        yield return new WaitForSeconds(0.5f);

        float disapperTime = 2.0f;
        float countTime = disapperTime;
        while (countTime > 0)
        {
            //由上至下消失
            countTime -= Time.deltaTime;
            // The slice rises as countTime falls; with 1.5 seconds left it is 0.25, and on the
            // last frame it can pass 1 because countTime may go negative.
            zombieMaterial.SetFloat("_SliceAmount", 1.0f - (countTime / disapperTime));
            yield return null;
        }

        // A later reuse relies on Init and SetData to undo the dissolve, the collider and the flag
        // changes made on death.
        pool.Despawn(transform);
    }
    /// <summary>
    /// 被冰冻
    /// </summary>
    public void BeFrozen(float frozenTime)
    {
        // A repeat call while frozen restarts the countdown with the new duration and saves the
        // current velocity, which is already zero.
        frozenCountTime = frozenTime;
        isFrozen = true;
        zombieAnimtor.SetSpeed(0);
        preVelocity = thisRigid.velocity;
        thisRigid.velocity = Vector3.zero;

        //冰冻
        SceneParticleController.Instance.PlayParticle("FX_jiansu01", transform.position - Vector3.forward, 2f, transform);

        StopCoroutine("FrozenCountDownIE");
        StartCoroutine("FrozenCountDownIE");
    }
    IEnumerator FrozenCountDownIE()
    {
        // Counts frame time that is not scaled by bullet time and holds while the game is paused.
        // It restores animator speed, velocity and the frozen flag only if the zombie is still
        // alive.
        while (frozenCountTime > 0)
        {
            while (GameData.Instance.isPause)
                yield return null;
            frozenCountTime -= Time.deltaTime;
            yield return null;
        }
        if (isActive)
        {
            zombieAnimtor.SetSpeed(1);
            thisRigid.velocity = preVelocity;
            isFrozen = false;
        }
    }
    private void SetAnimtorSpeed(float speed)
    {
        zombieAnimtor.SetSpeed(speed);
    }
    /// <summary>
    /// 子弹时间
    /// </summary>
    public void BeBulletTime()
    {
        if (!isActive) return;
        // Keeps the returned particle transform so that StopBulletTime can recycle it.
        bulletParticleTrans = SceneParticleController.Instance.PlayParticle("FX_jiansu01", transform.position, -1, transform);
        SetAnimtorSpeed(GameData.Instance.bulletTime);
    }
    public void StopBulletTime()
    {
        // Dead also calls this, so the slow-motion particle is recycled before the corpse
        // despawns.
        if (bulletParticleTrans != null)
        {
            SceneParticleController.Instance.Recycle(bulletParticleTrans);
            bulletParticleTrans = null;
        }
        SetAnimtorSpeed(GameData.Instance.bulletTime);
    }
    /// <summary>
    /// 暂停
    /// </summary>
    /// <param name="isPause">true：暂停</param>
    public void Pause(bool isPause)
    {
        // Pausing zeroes velocity and animator speed. Resuming restores only the animator speed at
        // the current bullet time, and FixedUpdate sets velocity again on its next step.
        if (isPause)
        {
            thisRigid.velocity = Vector3.zero;
            SetAnimtorSpeed(0);
        }
        else
        {
            SetAnimtorSpeed(GameData.Instance.bulletTime);
        }
    }
    /// <summary>
    /// 设置僵尸层级
    /// </summary>
    /// <param name="layer"></param>
    public void SetZombieLayer(int layer)
    {
        LayerTool.ChangeGameObjLayer(zombieAnimtor.transform, layer);
    }
    /// <summary>
    /// Keeps the zombie still until SetZombieWalk or another path sets isMoving again.
    /// </summary>
    public void SetZombieIdle()
    {
        isMoving = false;
        thisRigid.velocity = Vector3.zero;
        zombieAnimtor.Idle();
    }
    public void SetZombieWalk()
    {
        isMoving = true;
        zombieAnimtor.Walk();
    }

    /// <summary>
    /// Ignored while inactive or paused. It turns off isMoving so FixedUpdate stops overwriting
    /// velocity, applies the force, and lets movement resume after 0.5 seconds; a new push restarts
    /// that wait.
    /// </summary>
    public void AddForce(Vector3 force)
    {
        if (!isActive || GameData.Instance.IsPause)
            return;
        isMoving = false;
        thisRigid.velocity = Vector3.zero;
        zombieAnimtor.ResetWalkAndIdle();
        thisRigid.AddForce(force);
        StopCoroutine("IEReduceForce");
        StartCoroutine("IEReduceForce");
    }
    IEnumerator IEReduceForce()
    {
        yield return new WaitForSeconds(0.5f);
        if (isActive)
        {
            isMoving = true;
        }
    }
}
