/*
 * Target-lock reticle. OnLock shows the distance and picks an out-of-range look or a locked look
 * by comparing the distance with the local player's bullet range. OnUnLock shows the unlocked
 * image and plays the UnLock animation. OnDisableFire hides the attack, lock and unlock images.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILock : MonoBehaviour
{
    public Image unLockImg;

    public Image attackImgs;

    public Image[] lockedImgs;

    public Image lockedCenter;
    
    public Animator animator;

    public Text lockDistance;

    public bool isLocked;

    void Awake()
    {

    }

    private void OnDestroy()
    {

    }

    public void OnLock( int distance , bool isReloading )
    {
        isLocked = true;
        unLockImg.enabled = false;
        // The distance is shown multiplied by ten: 12 gives "120 M".
        lockDistance.text = string.Format("{0} M",distance * 10);
        // 999 is used when there is no avatar or no fire handle.
        float _enableDistance = 999;
        if (Player.instance.avatar != null)
        {
            // The avatar must be a TankPlayer or the cast throws.
            var tankPlayer = (TankPlayer)Player.instance.avatar;
            if (tankPlayer.fireHandle != null)
            {
                _enableDistance = tankPlayer.fireHandle.m_fireData.bulletMaxDistance;
            }
        }
		// The raw distance, not the ×10 display value, is compared with bulletMaxDistance. Beyond
		// it the text turns red, attackImgs show and the lock images hide; the Lock animation
		// plays only within range.
		bool attacked = distance > _enableDistance;
		if (attacked) {
			lockDistance.color = Color.red;
		} else {
			lockDistance.color = Color.green;
		}

        attackImgs.enabled = attacked;

        for ( int i = 0; i < lockedImgs.Length; i ++ )
        {
            lockedImgs[i].enabled = !attacked;
        }
        if (!attacked)
        {
            animator.Play("Lock");
        }
    }

    public void OnDisableFire()
    {
        attackImgs.enabled = false;

        for (int i = 0; i < lockedImgs.Length; i++)
        {
            lockedImgs[i].enabled = false;
        }
        unLockImg.enabled = false;
    }

    public void OnUnLock( bool isReload )
    {
        unLockImg.enabled = true;
        isLocked = false;
        lockDistance.text = string.Empty;
        attackImgs.enabled = false;

        for (int i = 0; i < lockedImgs.Length; i++)
        {
            lockedImgs[i].enabled = false;
        }
        animator.Play("UnLock");
    }
}
