/*
 * Runs a small shop. MarketItem holds an id, a price in the first money and an amount granted.
 * Start builds four items, fills each price and amount label by list position and sets the info
 * text. processBuy checks the player's money through the core's AI object, deducts the price,
 * grants missiles for ids 1 to 3 or health for id 4, shows a tooltip and closes the shop.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class MarketItem
{
	public int marketItemId;
	public int costMoney1;
	public int earnValue1;

	public MarketItem(int _marketItemId, int _costMoney1, int _earnValue1)
	{
		this.marketItemId = _marketItemId;
		this.costMoney1 = _costMoney1;
		this.earnValue1 = _earnValue1;
	} // func 

}

public class mbvMarket : MonoBehaviour {

	public GameObject goCore;
	public mbvCore scrCore;


	public Text txtInfo1;
	public Text txtPrice01;
	public Text txtCount01;
	public Text txtPrice02;
	public Text txtCount02;
	public Text txtPrice03;
	public Text txtCount03;

	public Text txtPrice_Hlt_01;
	public Text txtCount_Hlt_01;

	public ArrayList arrMarketItem = new ArrayList();

	// Use this for initialization
	void Start () {

		scrCore = goCore.GetComponent<mbvCore>();

		// Ids match list positions, and the label loop below relies on that order.
		arrMarketItem.Add(new MarketItem(1, 20, 1000));
		arrMarketItem.Add(new MarketItem(2, 40,   20));
		arrMarketItem.Add(new MarketItem(3, 70,   10));

		arrMarketItem.Add(new MarketItem(4, 50,   500));

		for (int i = 0; i < arrMarketItem.Count; i++) {

			MarketItem mItem = arrMarketItem[i] as MarketItem;

			// Position i + 1 picks the label pair: 1 to 3 are missile packs, 4 is the health pack.
			if (i + 1 == 1) { 
			txtPrice01.text = scrCore.numberFormat1(mItem.costMoney1);
			txtCount01.text = scrCore.numberFormat1(mItem.earnValue1);
			}

			if (i + 1 == 2) { 
			txtPrice02.text = scrCore.numberFormat1(mItem.costMoney1);
			txtCount02.text = scrCore.numberFormat1(mItem.earnValue1);
			}

			if (i + 1 == 3) { 
			txtPrice03.text = scrCore.numberFormat1(mItem.costMoney1);
			txtCount03.text = scrCore.numberFormat1(mItem.earnValue1);
			}

			if (i + 1 == 4) { 
			txtPrice_Hlt_01.text = scrCore.numberFormat1(mItem.costMoney1);
			txtCount_Hlt_01.text = scrCore.numberFormat1(mItem.earnValue1);
			}
		} // for 

		chLang();

	} // func 

	public void showComp()
	{
		gameObject.SetActive(true);

		chLang();
	} // func 

	public void hideComp()
	{
		gameObject.SetActive(false);
	} // func 

	public void chLang()
	{
		txtInfo1.text     = LangTexts.getLangText("Market_Info1");
	} // func 	

	public void processBuy(int _marketItemId)
	{
		MarketItem mItem = getMarketItem(_marketItemId);
		// An unknown id changes nothing.
		if (mItem != null) {
			// Example: with 100 money, buying id 2 leaves 60 and adds 20 to missile type 2.
			if (scrCore.aiCore.ccvMoney1 >= mItem.costMoney1) {
				scrCore.aiCore.decMoney1(mItem.costMoney1);

				if (_marketItemId == 1) {
					scrCore.aiCore.addMis1(mItem.earnValue1);
				}
				if (_marketItemId == 2) {
					scrCore.aiCore.addMis2(mItem.earnValue1);
				}
				if (_marketItemId == 3) {
					scrCore.aiCore.addMis3(mItem.earnValue1);
				}				

				// Health is added only when a unit is deployed.
				if (_marketItemId == 4 && scrCore.goDeployed != null) {
					scrCore.goDeployed.GetComponent<mbvStUnit>().incHealth(mItem.earnValue1);
					scrCore.scrUi.refreshUnitInfo1();
				}

				// Tooltip kind 2 is used for missiles and 1 for health; "{0}" in the text becomes
				// the formatted amount.
				if (_marketItemId <= 3) {
					scrCore.scrUi.showToolTip1(2, _marketItemId, 
					LangTexts.getLangText("TTip_MisPur").Replace("{0}", scrCore.numberFormat1(mItem.earnValue1))
					);
				} // if 
				else {
					scrCore.scrUi.showToolTip1(1, _marketItemId, 
					LangTexts.getLangText("TTip_Healt").Replace("{0}", scrCore.numberFormat1(mItem.earnValue1))
					);
				} // if 
				
				

				// Close..
				hideComp();
			}
			else
			{
				// The shop stays open when money is short.
				scrCore.scrUi.showText(
					LangTexts.getLangText("Market_NotEno")
				);

			} // if 
		} // if 

	} // func 

	public void click_Buy_Fire1()
	{
		scrCore.addLog("click Fire 1");
		processBuy(1);
	} // func 

	public void click_Buy_Fire2()
	{
		scrCore.addLog("click Fire 2");
		processBuy(2);
	} // func 

	public void click_Buy_Fire3()
	{
		scrCore.addLog("click Fire 3");
		processBuy(3);
	} // func 

	public void click_Buy_Fire4()
	{
		processBuy(4);
	} // func 

	public MarketItem getMarketItem(int _marketItemId)
	{
		for (int i = 0; i < arrMarketItem.Count; i++) {

			MarketItem mItem = arrMarketItem[i] as MarketItem;

			// A linear search; the first item with the id wins, and null means none.
			if (mItem.marketItemId == _marketItemId) {
				return mItem;
			} // if 
		} // for 
		return null;
	} // func 

} // cls
