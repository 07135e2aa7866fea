/*
 * Fills one challenge row from ChallengeManager data: the description, a reward icon cloned from
 * an item pack's prefab, the reward count, and a progress or claim state chosen from the stored
 * count and cleared flag. ChallengeWindow creates the rows and passes in a callback. Touching the
 * claim button runs that callback with the row's id, plays a sound, then rebuilds the row so it
 * shows its new state.
 */
using UnityEngine;
using System;

public class ChallengeTable : MonoBehaviour
{
	[SerializeField] private UISprite icon;
	[SerializeField] private UILabel title;
	[SerializeField] private UILabel descript;
	[SerializeField] private UILabel progressLabel;
	[SerializeField] private UISlider progressBar;
	[SerializeField] private UIWidget rewardIconRoot;
	[SerializeField] private UILabel rewardNum;
	[SerializeField] private UIButton getButton;

	/// <summary>
	/// Scale applied to the cloned reward icon on x and y; z is set to 0.
	/// </summary>
	[SerializeField] private float rewardIconSize = 0.3f;

	private string id;
	private Action<string>  buttonTouchedCallBack;

	public void initialize(string id, Action<string> buttonTouchedCallBack)
	{
		var data = Singleton<ChallengeManager>.Instance.getChallengeData(id);

		if(data == null)
		{
			Debug.LogError("challenge data error");
		}

		// The id and callback are kept so getButtonTouched can report the id and call initialize
		// again with the same pair.
		this.id = id;
		this.buttonTouchedCallBack = buttonTouchedCallBack;

		descript.text = data.description;

		// A PiyoCoin or None reward picks no icon, so rewardIcon stays null and no icon is added.
		UIWidget rewardIcon = null;
		switch(data.rewardID)
		{
			case ChallengeRewardIDEnum.ATKSpeedUpItem:	rewardIcon = Singleton<ItemPurchaseManager>.Instance.getPackData(PurchaseItemPackEnum.AspdUp_00).itemIconPrefab; 	break;
			case ChallengeRewardIDEnum.ATKUpItem:		rewardIcon = Singleton<ItemPurchaseManager>.Instance.getPackData(PurchaseItemPackEnum.AtkUp_00).itemIconPrefab;		break;
			case ChallengeRewardIDEnum.EXP:				rewardIcon = Singleton<ItemPurchaseManager>.Instance.getPackData(PurchaseItemPackEnum.GetEXP_00).itemIconPrefab;		break;
			case ChallengeRewardIDEnum.GetEXPItem:		rewardIcon = Singleton<ItemPurchaseManager>.Instance.getPackData(PurchaseItemPackEnum.BattleEXPUp_00).itemIconPrefab;	break;
			case ChallengeRewardIDEnum.GetRareItem:		rewardIcon = Singleton<ItemPurchaseManager>.Instance.getPackData(PurchaseItemPackEnum.GetRare_00).itemIconPrefab;		break;
			case ChallengeRewardIDEnum.HPUpItem:		rewardIcon = Singleton<ItemPurchaseManager>.Instance.getPackData(PurchaseItemPackEnum.HPUp_00).itemIconPrefab;			break;
			case ChallengeRewardIDEnum.PiyoCoin:		break;
		}

		// The icon of an earlier initialize goes, so a row set up again shows one icon.
		foreach(Transform child in rewardIconRoot.transform)
		{
			// Destroy takes effect at the end of the frame, so the old icon still sits under the
			// root while the new one is added.
			Destroy(child.gameObject);
		}
		GameObject rewardObj = null;
		if(rewardIcon != null)
		{
			rewardObj = NGUITools.AddChild(rewardIconRoot.gameObject,  rewardIcon.gameObject);

			rewardObj.transform.localPosition = Vector3.zero;
			rewardObj.transform.localScale = new Vector3(rewardIconSize, rewardIconSize, 0);
		}

		// For an EXP reward the clone's EXPLabel child is hidden, the icon is moved 9.5 units
		// down, and the count is shown bare instead of with the "x " prefix.
		if(data.rewardID == ChallengeRewardIDEnum.EXP)
		{
			rewardObj.transform.FindChild("EXPLabel").gameObject.SetActive(false);

			rewardObj.transform.localPosition = new Vector3(0, -9.5f, 0);
			rewardNum.text = data.rewardNum.ToString();
		}
		else
		{
			rewardNum.text = "x " + data.rewardNum.ToString();
		}

		int count = Singleton<ChallengeManager>.Instance.getCount(data.challengeID);
		progressLabel.text = count + " / " + data.clearCount;

		bool cleared = Singleton<ChallengeManager>.Instance.isCleared(data.id);


		// There are three states. A cleared row shows a full bar and hides the reward. A reached
		// but unclaimed row shows the title and the claim button. Otherwise the title stays hidden
		// as "????" and the bar shows progress.
		if(cleared)
		{
			icon.color = Color.white;

			getButton.gameObject.SetActive(false);

			progressBar.gameObject.SetActive(true);
			progressBar.foregroundWidget.gameObject.SetActive(true);
			progressBar.value = 1;

			rewardNum.gameObject.SetActive(false);
			rewardIconRoot.gameObject.SetActive(false);

			title.text = data.title;
		}
		else
		{
			icon.color = Color.gray;

			if(count >= data.clearCount)
			{
				title.text = data.title;

				getButton.gameObject.SetActive(true);
				progressBar.gameObject.SetActive(false);
			}
			else
			{
				title.text = "????";

				getButton.gameObject.SetActive(false);

				progressBar.gameObject.SetActive(true);
				// An empty bar hides its foreground widget instead of drawing a fill for a value
				// of 0.
				if(count == 0)
				{
					progressBar.foregroundWidget.gameObject.SetActive(false);
				}
				else
				{
					progressBar.foregroundWidget.gameObject.SetActive(true);
					// For example, a count of 3 with a clearCount of 10 gives 0.3; casting both to
					// float keeps integer division from turning it into 0.
					progressBar.value = (float)count / (float)data.clearCount;
				}
			}
		}
	}

	public void getButtonTouched()
	{
		// The callback runs first, so with ChallengeWindow's callback the award is recorded before
		// the row is rebuilt and reads the cleared flag again.
		buttonTouchedCallBack(id);


		Singleton<AudioManager>.Instance.playSE(SE_TAG.WIN_WEAPON_GET);

		initialize(id, buttonTouchedCallBack);
	}
}
