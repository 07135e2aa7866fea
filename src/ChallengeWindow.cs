/*
 * Lists every challenge as a ChallengeTable row inside a scroll view and shows how many are
 * cleared out of the total. show reuses the existing rows when their number matches the challenge
 * id list, and otherwise rebuilds them from the prefab. Each row reports claims through
 * awardButtonCallBack, which awards the challenge and refreshes the cleared count. The active
 * state of untouchPanel serves as the open flag that show and hide check.
 */
using UnityEngine;

public class ChallengeWindow : MonoBehaviour
{
	[Heading("ウィンドウ")]
	[SerializeField] private string _hoge1;
	[SerializeField] private UIWidget frame;
	[SerializeField] private UIWidget untouchPanel;

	[Heading("テーブル設定")]
	[SerializeField] private string _hoge2;
	[SerializeField] private ChallengeTable tablePrefab;

	[SerializeField] private UIScrollView scrollView;
	[SerializeField] private UIGrid tableRootGrid;

	[Heading("クリアカウント")]
	[SerializeField] private string _hoge3;
	[SerializeField] private UILabel clearCountLabel;

	public void show()
	{
		if(untouchPanel.gameObject.activeSelf) return;

		untouchPanel.gameObject.SetActive(true);
		frame.gameObject.SetActive(true);

		string[] idList = Singleton<ChallengeManager>.Instance.getIDList();

		int tablecount = 0;

		if(tableRootGrid.transform.childCount == idList.Length)
		{
			foreach(var id in idList)
			{
				var table = tableRootGrid.transform.GetChild(tablecount);

				table.GetComponent<ChallengeTable>()
						.initialize(id, awardButtonCallBack);

				table.name = tablecount + "_challengeTable";

				tablecount++;
			}

		}
		else
		{
			int count = 0;
			while(tableRootGrid.transform.childCount > 0)
			{
				Transform oldTable = tableRootGrid.transform.GetChild(0);
				// Detaching first makes childCount drop at once, since Destroy is deferred to the
				// end of the frame; without it the loop would keep finding the same child. The
				// counter ends the loop after 102 removals.
				oldTable.parent = null;
				Destroy(oldTable.gameObject);

				if(count > 100)
				{
					Debug.LogError("table clkera errror");
					break;
				}
				count++;
			}

			foreach(var id in idList)
			{
				GameObject tableObj = NGUITools.AddChild(tableRootGrid.gameObject, tablePrefab.gameObject);

				tableObj.GetComponent<ChallengeTable>()
						.initialize(id, awardButtonCallBack);

				tableObj.name = tablecount + "_challengeTable";

				tablecount++;
			}
		}

		clearCountLabel.text = Singleton<ChallengeManager>.Instance.getClearedCount() + "/" +  idList.Length;
		
		// Reposition lays out the rows after any were added, and ResetPosition scrolls the view
		// back to its start.
		tableRootGrid.Reposition();
		scrollView.ResetPosition();
	}

	public void hide()
	{
		if(untouchPanel.gameObject.activeSelf == false) return;

		gameObject.SetActive(true);
		frame.gameObject.SetActive(false);
		untouchPanel.gameObject.SetActive(false);
	}

	public void hideNoAnimation()
	{
		gameObject.SetActive(true);
		frame.gameObject.SetActive(false);
		untouchPanel.gameObject.SetActive(false);
	}

	void Awake()
	{
		hideNoAnimation();
	}


	private void awardButtonCallBack(string id)
	{
		Debug.Log("Award Button Touched : " + id);

		Singleton<ChallengeManager>.Instance.award(id);

		clearCountLabel.text = Singleton<ChallengeManager>.Instance.getClearedCount() + "/" + Singleton<ChallengeManager>.Instance.getIDList().Length;
	}
}
