/*
 * A floating money popup that also runs in edit mode. Every Update it turns to face the same way
 * as the main camera. EarnMoney sets its colour and text, then tweens it three units upward before
 * returning it to the pool. The camera transform, text and renderer are each looked up on first
 * use and cached.
 */
using UnityEngine;
using TMPro;
using Lean;

//https://docs.unity3d.com/ScriptReference/ExecuteInEditMode.html
[ExecuteInEditMode]
public class MoneyEarned : MonoBehaviour
{
	Transform tCamera;
	TextMeshPro tAmount;
    MeshRenderer uMeshRenderer;

	Transform GetCameraTransform
	{
		get
		{
			if (!tCamera)
			{
                tCamera = Camera.main.transform;
			}
			return tCamera;
		}
	}

	TextMeshPro GetText
	{
		get
		{
			if (!tAmount)
			{
				tAmount = GetComponentInChildren<TextMeshPro>();
			}
			return tAmount;
		}
	}

    MeshRenderer GetMeshRenderer
    {
        get
        {
            if (!uMeshRenderer)
            {
				uMeshRenderer = GetComponent<MeshRenderer>();
            }
            return uMeshRenderer;
        }
    }

	/// <summary>
	/// The popup looks along the camera's forward direction, using the camera's up. This aligns it
	/// with the camera's rotation instead of aiming it at the camera's position.
	/// </summary>
	void Update()
	{
		//http://forum.unity3d.com/threads/canvas-ui-text-is-blurry.365778/#post-2374418
		//https://docs.unity3d.com/ScriptReference/Transform.LookAt.html
		transform.LookAt(transform.position + GetCameraTransform.rotation * Vector3.forward, GetCameraTransform.rotation * Vector3.up);
	}

    public void EarnMoney(int amount, string withWord = null)
    {
        GetMeshRenderer.material.color = amount >= 0 ? Color.black : Color.red;
        // Zero counts as a gain, so 0 shows "+$0" on black, while -5 shows "-$5" on red. The sign
        // is written separately because Abs drops it.
        GetText.text = string.Format("{0}${1}", amount >= 0 ? "+" : "-", Mathf.Abs(amount));
        // An optional word is appended on a second line below the amount.
        if (withWord != null)
        {
            GetText.text = string.Format("{0}\n{1}", GetText.text, withWord);
        }
        TweenThis.CancelThis(gameObject);
        TweenThis.WiggleScaleGrow(gameObject, 1.25f, 0.25f, 0, null, null);
        // The popup rises 3 units from its current height over one second. It is despawned only in
        // the completion callback.
        TweenThis.TweenPositionWorldY(gameObject, transform.position.y + 3f, 1f, 0, Eases.easeInAndOut,
            delegate ()
            {
                LeanPool.Despawn(gameObject);
            },
            CancelTweenIfTweeningTypes.dontCancel
        );
    }
}
