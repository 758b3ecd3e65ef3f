/*
 * Bezier component whose Awake and Update only forward to CustomBezier.
 */
using UnityEngine;
using DG.Tweening;

public class KnockBackBezier : CustomBezier {
    protected override void Awake() {
		base.Awake();
    }

	protected override void Update()
	{
		base.Update();
	}
}
