/*
 * Shows one bonus item entry. initialize clones the icon widget for the item kind under iconRoot,
 * collects its sprites, and caches the base sprite and tweens. setDepth stacks the base sprite,
 * the icon tree, the icon sprites and the count label in that order, and getDepth returns the base
 * depth that the roll uses to pick its winner. startTweenAnime replays the position and scale
 * tweens once the item is chosen.
 */
using UnityEngine;

public class SS_BonusItemTable : MonoBehaviour {

	private UISprite baseSprite;
	[SerializeField]	private UIWidget iconRoot;
	[SerializeField]	private UILabel numLabel;
	[SerializeField]	private UIWidget coin;
	[SerializeField]	private UIWidget expUp;
	[SerializeField]	private UIWidget atkUp;
	[SerializeField]	private UIWidget defUp;
	[SerializeField]	private UIWidget aspdUp;
	[SerializeField]	private UIWidget battlePack;
	[SerializeField]	private UIWidget getRare;
	private UIWidget[] icons;
	private BonusItemData data;

	private TweenPosition twPos;
	private TweenScale twScale;

	public void startTweenAnime(Vector3 fromPosition){
		// The tween plays from the given local position to the current local position.
		twPos.to = transform.localPosition;
		twPos.from = fromPosition;
		twPos.enabled = true;
		twPos.ResetToBeginning ();

		twScale.enabled = true;
		twScale.ResetToBeginning ();
	}

	public BonusItemData getItemData(){
		return data;
	}

	public void initialize(BonusItemData data){

		// Only the first call builds the icon; later calls with other data leave the stored data
		// and icon unchanged.
		if (this.data == null) {
			this.data = data;
			UIWidget w = null;
			numLabel.text = string.Empty;
			switch (data.item) {
			// Only coins show a count; every other kind leaves the label empty.
			case BonusItemEnum.PiyoCoin: w = coin;	numLabel.text = data.num.ToString ();	break;
			case BonusItemEnum.BattleEXPUp: w = expUp;	break;
			case BonusItemEnum.AtkUp: w = atkUp;	break;
			case BonusItemEnum.HPUp: w = defUp;	break;
			case BonusItemEnum.AspdUp: w = aspdUp;	break;
			case BonusItemEnum.BattlePack: w = battlePack;	break;
			case BonusItemEnum.GetRare: w = getRare;	break;
			}
			NGUITools.AddChild (iconRoot.gameObject, w.gameObject);

			// アイコンは必要な時にだけ有効にするためにFindさせる
			if (data.item != BonusItemEnum.BattlePack) {
				// Reads the clone as iconRoot's first child: most kinds use it as the single
				// sprite, while the battle pack reads four sprites beneath it.
				icons = new UIWidget[1];
				icons [0] = iconRoot.transform.GetChild (0).GetComponent<UISprite> ();
			} else {
				icons = new UIWidget[4];
				for (int i = 0; i < 4; i++) {
					icons [i] = iconRoot.transform.GetChild (0).GetChild( i ).GetComponent<UISprite> ();
				}
			}

			baseSprite = GetComponent<UISprite> ();
			twPos = GetComponent<TweenPosition> ();
			twScale = GetComponent<TweenScale> ();
		}

	}

	public void setDepth(int depth){
		baseSprite.depth = depth;
		// The whole icon tree is shifted first; the listed sprites then go one above the base and
		// the label two above, so a depth of 30 gives 31 and 32.
		NGUITools.AdjustDepth (iconRoot.transform.GetChild (0).gameObject, depth);
		foreach (UIWidget w in icons) {
			w.depth = depth + 1;
		}
		numLabel.depth = depth + 2;
	}

	public int getDepth(){
		return baseSprite.depth;
	}




}
