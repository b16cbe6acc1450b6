/*
 * Provides the shared lifecycle and stats for player skills. Init loads the skill's numbers from
 * SkillData by id, DelayShow schedules Show after delayShowTime, and Show activates the object and
 * fixes this cast's damage, critical flag and facing. Hide clears the global skill flag and
 * deactivates the object. Subclasses call base.Show in their own Show, then use realDamage,
 * isCriti and faceRight as they hit zombies.
 */
using UnityEngine;

public class PlayerSkillBase : MonoBehaviour
{
    protected int skillID;

    public float CDTime;

	protected float damage;
    protected float duration;
	protected float interval;

	protected bool canAttackFlyZombie;
    protected bool canAttackBackZombie;

	protected float realDamage;
	protected bool isCriti;

    protected float attackBackZombieForce = 800f;
	
	public float delayShowTime;
	
	public float shakeIntensity;
	
	public float shakeTime;
	
	public float shakeDelayTime;
	
	/// <summary>
	/// Captured in Show, so knockback keeps the direction of the cast even if the player turns
	/// later.
	/// </summary>
	protected bool faceRight = true;

	
	/// <summary>
	/// 一些关于技能的初始化
	/// </summary>
	public virtual void Init(int skillid)
	{
        this.skillID = skillid;
        this.CDTime = SkillData.Instance.GetCDTime(skillID);
        this.damage = SkillData.Instance.GetDamage(skillID);
        this.interval = SkillData.Instance.GetInterval(skillID);
        this.duration = SkillData.Instance.GetLastTime(skillID);
        this.canAttackFlyZombie = SkillData.Instance.GetCanAttackZombieFly(skillID);
        this.canAttackBackZombie = SkillData.Instance.GetCanAttackZombieBack(skillID);
        this.attackBackZombieForce = SkillData.Instance.GetAttackZombieBackForce(skillID);
        this.delayShowTime = SkillData.Instance.GetDelayTime(skillID);
        this.shakeIntensity = 0.3f;
        this.shakeTime = SkillData.Instance.GetShakeTime(skillID);
        this.shakeDelayTime = SkillData.Instance.GetShakeDelayTime(skillID);
	}
	/// <summary>
	/// 延时显示
	/// </summary>
	public void DelayShow()
	{
		// Cancelling first means repeated calls restart the delay instead of queuing several
		// Shows.
		CancelInvoke( "Show" ); 
		Invoke("Show",delayShowTime);
	}
	/// <summary>
	/// 显示技能
	/// </summary>
	public virtual void Show()
	{
		GameData.Instance.IsSkillActive = true;
		transform.localPosition = new Vector3 (0f, 3f, 0f);
		gameObject.SetActive( true );
		if (PlayerController.Instance.curFaceDirection == FaceDirection.Right) {
			faceRight = true;
		}else{
			faceRight = false;
		}
		if (GameData.Instance.isViolentState) {
			// In the violent state damage doubles and the hit counts as critical; for example, 50
			// becomes 100.
			realDamage = damage * 2;
			isCriti = true;
		}else{
			realDamage = damage;
			isCriti = false;
		}
		CameraFollow.Instance.Shake( shakeIntensity, shakeTime, shakeDelayTime );
	}
	/// <summary>
	/// 隐藏技能
	/// </summary>
	public virtual void Hide()
	{
        GameData.Instance.IsSkillActive = false;
        gameObject.SetActive(false);
	}
    /// <summary>
    /// 击退丧尸
    /// </summary>
    public void AttackZombieBack(ZombieObs zombie)
    {
        if (!canAttackBackZombie) return;
        // The push is purely along X: +force when the cast faced right, -force when it faced left.
        Vector3 attackBackForce = new Vector3(attackBackZombieForce, 0f, 0f);
        if (!faceRight)
        {
            attackBackForce = new Vector3(-attackBackZombieForce, 0f, 0f);
        }
        zombie.AddForce(attackBackForce);
    }
}
