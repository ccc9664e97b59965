/*
 * Plays a two-step outward slide on four border transforms. Each first moves to 46 units from the
 * center over 0.15 s, then after a 0.15 s wait moves to 60 units.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class BorderWarnings : MonoBehaviour {

 public Transform[] borders;
	
 public void PlayAnimation(){
  StartCoroutine(Play());    
 }
 
 IEnumerator Play(){
  	
  // Indices 0 and 2 move along x (negative, positive) and 1 and 3 along y (positive, negative), so
  // borders needs at least four entries.
  HOTween.To(borders[0].transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(-46, 0, 0)));
  HOTween.To(borders[1].transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(0, 46, 0)));
  HOTween.To(borders[2].transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(46, 0, 0)));
  HOTween.To(borders[3].transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(0, -46, 0)));	 
  
  yield return new WaitForSeconds(0.15f);
 	
  HOTween.To(borders[0].transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(-60, 0, 0)));
  HOTween.To(borders[1].transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(0, 60, 0)));
  HOTween.To(borders[2].transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(60, 0, 0)));
  HOTween.To(borders[3].transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(0, -60, 0)));	 
	
 }
 
}
