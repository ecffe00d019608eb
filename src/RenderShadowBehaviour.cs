/*
 * Forwards a camera's OnPostRender to the assigned RenderShadow, and does nothing until one is
 * set.
 */
using UnityEngine;

public class RenderShadowBehaviour : MonoBehaviour {
	private RenderShadow mRenderShadow;

	public void SetRenderShadow(RenderShadow rs) {
		mRenderShadow = rs;
	}

	public void OnPostRender() {
		if (mRenderShadow == null) {
			return;
		}
		mRenderShadow.OnPostRender();
	}
}
