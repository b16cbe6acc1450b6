/*
 * Fires a projectile that flies 20 units along local X toward the side the player faces and comes
 * back, damaging each tagged zombie it touches on the way. Show kills any running tween before the
 * base class places and activates the object, then starts a Yoyo tween with 2 loops (1 s out, 1 s
 * back) that calls Hide when it ends. PauseEvent freezes or resumes that tween with the game's
 * pause flag.
 */
using UnityEngine;
using DG.Tweening;

public class BaoQiangSkill1 : PlayerSkillBase
{
	
	private ZombieObs zombie;
	
	private Vector3 startPos;
	
	private Vector3 endPos;
	
	public override void Init (int skillid)
	{
		base.Init (skillid);
		// Unsubscribing first keeps a repeated Init from adding PauseEvent twice.
		GameData.Instance.IsPauseChangeEvent -= PauseEvent;
		GameData.Instance.IsPauseChangeEvent += PauseEvent;
	}
	public override void Show ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanChudaiSkill2,0f);
		AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanChudaiSkill2Sound,0.3f);
		DOTween.Kill (transform, false);
		base.Show ();
		startPos = new Vector3 (0f, 3f, 0f);
		if (PlayerController.Instance.curFaceDirection == FaceDirection.Right) {
			endPos = new Vector3 (20f, 3f, 0f);
		} else {
			endPos = new Vector3(-20f, 3f, 0f);
		}
		transform
			.DOLocalMove (endPos, 1f)
			.SetLoops (2, LoopType.Yoyo)
			.SetEase (Ease.OutQuad)
			.OnComplete (() => { this.Hide (); });
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.CompareTag ("ZombieBeAttack")) {
			zombie = col.transform.parent.GetComponent<ZombieObs> ();
			if (zombie != null) {
				zombie.BeAttack (realDamage, transform.position + new Vector3 (3f, 0f, 0f), isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                AttackZombieBack(zombie);
			}
		}
	}
	
	private void PauseEvent (bool ispause)
	{
		if (ispause) {
			DOTween.Pause (transform);
		} else {
			DOTween.Play (transform);
		}
	}
}
