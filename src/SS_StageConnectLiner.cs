/*
 * Editor tool that draws dotted lines between stage buttons. SetupConnectLiner, run from the
 * component's context menu, first clears old dots. Then, for each stage number from the lowest to
 * the highest found on its child buttons, it links every stage in connectionFromStages to that
 * stage. The dots run from the earlier button toward the later one.
 */
using UnityEngine;
using System.Collections.Generic;

public class SS_StageConnectionList : MonoBehaviour {
	public List<int> startStageNum = new List<int>();
	public List<int> endStageNum = new List<int>();
}

public class SS_StagesConnectLiner : MonoBehaviour {
	
	[SerializeField,Label("接続線UISpriteプレハブ")]private GameObject lineObjectPrefab;
	[SerializeField,Label("接続点の間隔")]private float lineObjectSpace = 0.05f;
	
	[ContextMenu("ステージ間 線引き")]
	private void SetupConnectLiner(){
		foreach( Transform t in transform ){
			SS_StageButton sb = t.GetComponent<SS_StageButton>();
			if(sb != null){
				// DestroyImmediate removes the child at once, so childCount drops and the loop
				// ends.
				while(sb.fromLineRoot.transform.childCount > 0){
					DestroyImmediate( sb.fromLineRoot.transform.GetChild( 0 ).gameObject );
				}
			}
		}
		// With no child buttons, loopMin stays above loopMax and no lines are drawn.
		int loopMin = int.MaxValue;
		int loopMax = int.MinValue;
		foreach(Transform t in transform ){
			SS_StageButton sb = t.GetComponent<SS_StageButton>();
			if(sb != null){
				if(loopMin > sb.stageNum){
					loopMin = sb.stageNum;
				}
				if(loopMax < sb.stageNum){
					loopMax = sb.stageNum;
				}
			}	
		}
		
		for(int i = loopMin; i <= loopMax;i++){
			StageDataSO stage = Singleton<StageDataManager>.Instance.getStageData( i );
			foreach(int prevStageNum in stage.connectionFromStages ){
				Debug.Log( prevStageNum +" -> "+ i );
				linerStageToStage( prevStageNum, i);
			}
		}
		
	}
	
	private void linerStageToStage(int stageA, int stageB){
		if(lineObjectPrefab == null){
			Debug.LogError("line object prefab dont have instance");
			return;
		}
		SS_StageButton stageButtonA = null;
		SS_StageButton stageButtonB = null;
		foreach(Transform t in transform ){
			SS_StageButton sb = t.GetComponent<SS_StageButton>();
			if(sb != null){
				if(sb.stageNum == stageA){
					stageButtonA = sb;
				} else if (sb.stageNum == stageB) {
					stageButtonB = sb;
				}
			}	
		}
		
		if(stageButtonA == null){
			Debug.LogWarning("StageNum " +stageA+" not found");
			return;
		}
		if(stageButtonB == null){
			Debug.LogWarning("StageNum " +stageB+" not found");
			return;
		}
		
		float distance = Vector3.Distance( stageButtonA.transform.position, stageButtonB.transform.position );
		// A distance of 0.5 with spacing 0.05 gives 10 dots: the first at A, then one every 0.05
		// toward B, so the last sits one step short of B.
		int  num = (int)(distance / lineObjectSpace);
		float angle = MathMy.AngleVecToVecRad( stageButtonA.transform.position, stageButtonB.transform.position );
		Vector3 sp = new Vector3( Mathf.Cos( angle) * lineObjectSpace, Mathf.Sin( angle) * lineObjectSpace, 0);
		Vector3 pos = stageButtonA.transform.position;
		for(int i = 0;i<num;i++){
			// Dots are parented under B's fromLineRoot and take its depth, so the clearing step
			// removes them on the next run.
			GameObject lineObject = NGUITools.AddChild( stageButtonB.fromLineRoot.gameObject, lineObjectPrefab );
			lineObject.transform.position = pos;
			lineObject.GetComponent<UISprite>().depth = stageButtonB.fromLineRoot.depth;
			pos += sp;
		}
	}
}
