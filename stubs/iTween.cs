// Stand-in for the iTween plug-in: fades at once.
using UnityEngine;

public static class iTween
{
	public static void FadeTo(GameObject target, float alpha, float time) => target.GetComponent<Renderer>().material.color.a = alpha;
}
