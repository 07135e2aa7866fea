/*
 * Sells item packs for coins. Start loads a table asset, indexes its rows by pack in a dictionary
 * and gives each row an icon prefab by pack group. purchaseItemPack looks up that row with
 * getPackData, charges its price through CoinManager, then applies the pack's effect through
 * HealthManager, SaveManager, PlayerDataManager or ItemManager and reports the sale to
 * AnalyticsManager. Start must finish building the dictionary before either lookup or purchase is
 * called. ClearReturnData is a separate holder for the results of a clear.
 */
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// アイテムパック関係の立ち回り担当
/// </summary>
public class ItemPurchaseManager : Singleton<ItemPurchaseManager> {
  
    
    //-----------------------------------------------------//
    // アイテムパックExcel関係

    [SerializeField]
    ExcelItemPackDataSO excelData;

    /// <summary>
    /// Filled only in Start, with at most one row per pack value. Because ItemPackData is a
    /// reference type, each value is the same object held in excelData.list, not a copy.
    /// </summary>
    Dictionary<PurchaseItemPackEnum, ItemPackData> itemPackDataHash;


    //-----------------------------------------------------//
    // アイテムアイコン関係

    [Heading( "アイテムアイコン" )]
    [SerializeField] string _hoge1; //使われてない

    /// <summary>
    /// Start hands these prefabs out by pack group, so all six GetEXP packs share
    /// getEXP_IconPrefab, and so on.
    /// </summary>
    [SerializeField]
    UIWidget getEXP_IconPrefab   ;
    [SerializeField]
    UIWidget battleEXPUp_IconPrefab ;
    [SerializeField]
    UIWidget getRare_IconPrefab;
    [SerializeField]
    UIWidget AtkUp_IconPrefab ;
    [SerializeField]
    UIWidget HPUp_IconPrefab;
    [SerializeField]
    UIWidget AspdUp_IconPrefab;
    [SerializeField]
    UIWidget BattlePack_IconPrefab;
    [SerializeField]
    UIWidget BattleSpeedUp_IconPrefab;

    
    //-----------------------------------------------------//

    [HideInInspector] public string excelFilePath = string.Empty;


    //-----------------------------------------------------//
    // データ参照関係


    public ItemPackData getPackData( PurchaseItemPackEnum pack )
    {
        // This returns null for None and for any pack that had no row in the table. Start must
        // have built itemPackDataHash before any call.
        if( !itemPackDataHash.ContainsKey( pack ) )
        {
            // This logs an error but does not throw, so callers must check for null.
            Debug.LogError( "ItemPack is data nothing " + pack.ToString() );
            return null;
        }


        return itemPackDataHash[pack];
    }



    //-----------------------------------------------------//
    // 購入処理

    public ItemPurchaseResultEnum purchaseItemPack( PurchaseItemPackEnum pack )
    {

        // A pack with no row returns Shop_NoActive before any coins are taken.
        ItemPackData data = getPackData( pack );

        if( data == null )
        {
            return ItemPurchaseResultEnum.Shop_NoActive;
        }


        // Coins are deducted before the effect is applied. Only UseFailed_CoinLack stops the
        // purchase, and every other result from useCoin is treated as paid.
        ChangeCoinResultEnum coinResult = CoinManager.Instance.useCoin( data.price );

        if( coinResult ==ChangeCoinResultEnum.UseFailed_CoinLack )
        {
            return ItemPurchaseResultEnum.Coin_Lack;
        }
        else
        {
            //コインの支払いが完了したので、購入処理を継続する

            //-------------------------------//
            //体力回復パック

            if( pack == PurchaseItemPackEnum.HealthRecover )
            {
                //体力を全回復状態かつ、体力回復タイマーをスタートさせる
                HealthManager.Instance.TimerReset();
                // The timer is reset first and health filled after, so the pack ends with full
                // health and a freshly started recovery timer.
                HealthManager.Instance.fullHealth();


                AnalyticsManager.Instance.sendHealthAdd();
            }

            //-------------------------------//
            //バトルスピードアップパック

            else if( pack == PurchaseItemPackEnum.BattleSpeedUp )
            {
                // Only a true flag is saved, with no count. Buying this pack again spends the
                // price again and saves the same true.
                SaveManager.BattleSpeedUp.save( true );

                //AnayticsManager
                AnalyticsManager.Instance.sendBattleSpeedUpPurchase();


            }

            //-------------------------------//
            //EXP獲得パック
            else if( 
                pack == PurchaseItemPackEnum.GetEXP_00 || pack == PurchaseItemPackEnum.GetEXP_01 ||
                pack == PurchaseItemPackEnum.GetEXP_02 || pack == PurchaseItemPackEnum.GetEXP_03 ||
                pack == PurchaseItemPackEnum.GetEXP_04 || pack == PurchaseItemPackEnum.GetEXP_05
                )
            {
                //購入したら、即時にアイテム数だけEXP追加
                PlayerDataManager.Instance.addEXPAnimation( data.num );

                // EXP packs grant data.num as EXP straight away through the player's EXP
                // animation, not as an inventory item.
                AnalyticsManager.Instance.sendItemPurchase( pack , data.price , data.num );

            }
            //-------------------------------//
            //バトルパック
            else if(
                pack == PurchaseItemPackEnum.BattlePack_00 || pack == PurchaseItemPackEnum.BattlePack_01 ||
                pack == PurchaseItemPackEnum.BattlePack_02 || pack == PurchaseItemPackEnum.BattlePack_03
                )
            {
                // A battle pack grants four item kinds, each data.num. For example, num 3 gives 3
                // BattleEXPUp, 3 AtkUp, 3 HPUp and 3 AspdUp. The addItem results are not checked
                // here, so there is no refund path in this branch.
                ItemManager.Instance.addItem( SpecialItemEnum.BattleEXPUp , data.num );
                ItemManager.Instance.addItem( SpecialItemEnum.AtkUp , data.num );
                ItemManager.Instance.addItem( SpecialItemEnum.HPUp , data.num );
                ItemManager.Instance.addItem( SpecialItemEnum.AspdUp , data.num );

                AnalyticsManager.Instance.sendItemPurchase( pack , data.price , data.num );
            }

            //-------------------------------//
            //通常のアイテム
            else
            {
                // Other packs grant data.item. They return early on Unvalid_Item or Item_Max (whose
                // coins are given back), so no analytics event is sent for those results.
                ChangeItemResultEnum itemResult =ItemManager.Instance.addItem( data.item , data.num );

                if( itemResult == ChangeItemResultEnum.Unvalid_Item )
                {
                    // Unvalid_Item returns without putting the coins back, unlike Item_Max below.
                    return ItemPurchaseResultEnum.Shop_NoActive;
                }
                else if( itemResult == ChangeItemResultEnum.Item_Max )
                {
                    // Adding data.price back cancels the earlier useCoin. For example, price 100
                    // is spent and then 100 is added back, so the net change is zero.
                    CoinManager.Instance.addCoin( data.price );
                    return ItemPurchaseResultEnum.Item_Max;
                }

                AnalyticsManager.Instance.sendItemPurchase( pack , data.price , data.num );
            }

            
        }


        // Every branch that reaches this point has spent the coins and applied the effect.
        return ItemPurchaseResultEnum.Purchase_OK;
    }




    void Start()
    {
        // The manager survives scene loads, so the dictionary and the icon assignments are built
        // once per object.
        DontDestroyOnLoad( gameObject );


        //------------------------------------------------//
        // エクセルデータの解析


        if( excelData == null )
        {
            // The inspector reference is preferred. The Resources asset named "ItemPackData" is
            // only a fallback. If both are missing, Start returns before the dictionary exists.
            excelData = Resources.Load( "ItemPackData" ) as ExcelItemPackDataSO;

            if( excelData == null )
            {
                Debug.LogError( "ItemPurchaseManager initialize Error : ExcelData ScriptableObject was not Found" );
                return;
            }

        }

        itemPackDataHash = new Dictionary<PurchaseItemPackEnum, ItemPackData>();
        itemPackDataHash.Clear();


        // None never gets an entry, so getPackData(None) always returns null.
        foreach( PurchaseItemPackEnum pack in System.Enum.GetValues( typeof( PurchaseItemPackEnum ) ) )
        {

            if( pack == PurchaseItemPackEnum.None )
            {
                continue;
            }


            //------------------------------------------------------------//
            //念の為つくっとく

            bool isFind = false;


            // The scan is linear and stops at the first matching row. Later rows for the same pack
            // are ignored, and rows whose pack is None are never picked up.
            foreach( ItemPackData data in excelData.list )
            {
                if( data.pack == pack )
                {
                    itemPackDataHash[pack] = data;

                    isFind = true;

                    break;
                }
            }


            if( !isFind )
            {
                // A pack with no row gets no dictionary entry. Lookups for it return null, and
                // purchases return Shop_NoActive.
                Debug.LogError( "ItemPurchaseManager Error : ColudNot found PackData in ExcelData " + pack.ToString() );
            }
        }




        //------------------------------------------------//
        //アイテムアイコンをそれぞれに適応

        foreach( KeyValuePair<PurchaseItemPackEnum , ItemPackData> pair in itemPackDataHash )
        {
            // Packs not listed here, such as HealthRecover and the normal-item packs outside these
            // groups, keep whatever itemIconPrefab their row already had.
            switch( pair.Key )
            {
                case PurchaseItemPackEnum.GetEXP_00:
                case PurchaseItemPackEnum.GetEXP_01:
                case PurchaseItemPackEnum.GetEXP_02:
                case PurchaseItemPackEnum.GetEXP_03:
                case PurchaseItemPackEnum.GetEXP_04:
                case PurchaseItemPackEnum.GetEXP_05:
                    // Writing through pair.Value changes the row object inside the loaded asset
                    // itself, so any other code reading excelData.list sees these prefabs too.
                    pair.Value.itemIconPrefab = getEXP_IconPrefab;
                    break;

                case PurchaseItemPackEnum.GetRare_00:
                case PurchaseItemPackEnum.GetRare_01:
                case PurchaseItemPackEnum.GetRare_02:
                case PurchaseItemPackEnum.GetRare_03:
                    pair.Value.itemIconPrefab = getRare_IconPrefab;
                    break;


                case PurchaseItemPackEnum.BattleEXPUp_00:
                case PurchaseItemPackEnum.BattleEXPUp_01:
                case PurchaseItemPackEnum.BattleEXPUp_02:
                case PurchaseItemPackEnum.BattleEXPUp_03:
                    pair.Value.itemIconPrefab = battleEXPUp_IconPrefab;
                    break;


                case PurchaseItemPackEnum.AtkUp_00:
                case PurchaseItemPackEnum.AtkUp_01:
                case PurchaseItemPackEnum.AtkUp_02:
                case PurchaseItemPackEnum.AtkUp_03:
                    pair.Value.itemIconPrefab = AtkUp_IconPrefab;
                    break;

                case PurchaseItemPackEnum.HPUp_00:
                case PurchaseItemPackEnum.HPUp_01:
                case PurchaseItemPackEnum.HPUp_02:
                case PurchaseItemPackEnum.HPUp_03:
                    pair.Value.itemIconPrefab = HPUp_IconPrefab;
                    break;

                case PurchaseItemPackEnum.AspdUp_00:
                case PurchaseItemPackEnum.AspdUp_01:
                case PurchaseItemPackEnum.AspdUp_02:
                case PurchaseItemPackEnum.AspdUp_03:
                    pair.Value.itemIconPrefab = AspdUp_IconPrefab;
                    break;


                case PurchaseItemPackEnum.BattlePack_00:
                case PurchaseItemPackEnum.BattlePack_01:
                case PurchaseItemPackEnum.BattlePack_02:
                case PurchaseItemPackEnum.BattlePack_03:
                    pair.Value.itemIconPrefab = BattlePack_IconPrefab;
                    break;

                // BattleSpeedUp is a single pack with no numbered variants, so it gets its own
                // prefab.
                case PurchaseItemPackEnum.BattleSpeedUp:
                    pair.Value.itemIconPrefab = BattleSpeedUp_IconPrefab;
                    break;

            }
        }


    }



}




/// <summary>
/// クリア時の返却データセット
/// </summary>
public class ClearReturnData
{
    /// <summary>
    /// These fields default to zero or false. Any code that builds the result must set the ones
    /// that apply; this class does not fill them itself.
    /// </summary>
    public int getEXP =0;
    public bool isFirstPerfect = false;
    public int  getScore =0;

    /// <summary>
    /// Each of these four flags can be set on its own, so a single clear can report several high
    /// scores at once.
    /// </summary>
    public bool isHighScore = false;
    public bool isTimeHighScore = false;
    public bool isBrakePerHighScore = false;
    public bool isLifePerHighScore = false;
}
