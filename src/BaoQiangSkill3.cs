/*
 * Launches a projectile from 3 units above the player's anchor, 15 world units along the facing
 * direction in 0.5 s at constant speed. It damages each tagged zombie it enters and hides itself
 * when the move completes.
 */
using UnityEngine;
using DG.Tweening;

public class BaoQiangSkill3 : PlayerSkillBase
{
	
	public override void Show ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanChudaiSkill1,0);
		AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanChudaiSkill1Sound,0.3f);
		base.Show ();
		if (PlayerController.Instance.curFaceDirection == FaceDirection.Right) {
			transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
			transform.localPosition = new Vector3 (0f, 3f, 0f);
			transform
				.DOMove (transform.position + new Vector3 (15f, 0f, 0f), 0.5f)
				.SetEase (Ease.Linear)
				.OnComplete (SkillEnd);
		} else {
			// Facing left turns the object 180° about Y so its visuals point the other way, and
			// the move target becomes -15 on X.
			transform.rotation = Quaternion.Euler (new Vector3 (0f, 180f, 0f));
			transform.localPosition = new Vector3 (0f, 3f, 0f);
			transform
				.DOMove (transform.position + new Vector3 (-15f, 0f, 0f), 0.5f)
				.SetEase (Ease.Linear)
				.OnComplete (SkillEnd);
		}
	}

	void SkillEnd ()
	{
		base.Hide ();
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.CompareTag ("ZombieBeAttack")) {
			ZombieObs zombie = col.transform.parent.GetComponent<ZombieObs> ();
			if (zombie != null) {
				zombie.BeAttack (realDamage, zombie.transform.position, isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                AttackZombieBack(zombie);
			}
		}
	}
}
