/*
 * Two button scripts forward taps to the EquipStatusManager on the object tagged SceneManager,
 * which each finds in Awake. One sends its NestTypeEnum to change shape; the other sends its
 * ChangeStatusType with an up or down flag.
 */
using UnityEngine;

#region 化身状態変更ボタン
public class ES_ChangeShapeButton : MonoBehaviour {
	
	private EquipStatusManager equipStatusManager;
	[SerializeField]private NestTypeEnum type;
	
	public void shapeButtonTouched(){
		equipStatusManager.changeShapeButtonPushed( type );
	}
    
	void Awake () {
		equipStatusManager = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<EquipStatusManager>();
		// The handler is bound by name, so the string must match the method exactly or the click
		// does nothing.
		GetComponent<UIButton>().onClick.Add( new EventDelegate(this, "shapeButtonTouched") );
	}
}
#endregion

#region ステータス変更ボタン
[RequireComponent( typeof( UIButton ) )]
public class ES_ChangeStatusButton : MonoBehaviour {
	
	private EquipStatusManager equipStatusManager;
	[SerializeField]private ChangeStatusType type;
	[SerializeField]private bool isUp;
	
	public void buttonTouched(){
		equipStatusManager.changeStatusButtonPushed( type , isUp );
	}
    
	void Awake () {
		equipStatusManager = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<EquipStatusManager>();
		GetComponent<UIButton>().onClick.Add( new EventDelegate(this, "buttonTouched") );
	}
}
#endregion
