/*
 * Shoots a projectile that starts 4 units ahead of the player's anchor and 3 up, then moves 15
 * world units in the facing direction over 0.3 s. It damages each tagged zombie it enters and
 * hides when the move ends.
 */
using UnityEngine;
using DG.Tweening;

public class QiaoQiaoSkill1 : PlayerSkillBase
{
    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanTailuoSkill1, 0);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanTailuoSkill1Sound, 0.3f);
		base.Show ();
		if (PlayerController.Instance.curFaceDirection == FaceDirection.Right) {
			transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
			// This replaces the (0, 3, 0) local position set by base.Show, and the move target is
			// read from the updated world position.
			transform.localPosition = new Vector3 (4f, 3f, 0f);
			transform
				.DOMove (transform.position + new Vector3(15f, 0f, 0f), 0.3f)
				.SetEase (Ease.Linear)
				.OnComplete (SkillEnd);
		} else {
			transform.rotation = Quaternion.Euler (new Vector3 (0f, 180f, 0f));
			transform.localPosition = new Vector3 (-4f, 3f, 0f);
			transform
				.DOMove (transform.position + new Vector3(-15f, 0f, 0f), 0.3f)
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
