/*
 * Builds the object trees of the lobby and arena scenes, the builders that Commands.start
 * registers with Engine. Engine.loadScene destroys the old scene, runs a builder to its end and
 * only then starts the new scripts in the order they were added, so every public field set here is
 * in place before any Start runs. Objects are made through the obj, ui and text helpers, and the
 * scene-specific helpers below assemble wheels, bolts, trees and value panels from them. Objects
 * meant as templates for copying are hidden with template, and Engine's frame loop skips hidden
 * objects. One goCore object is made early and handed to panel scripts, and only later receives
 * the core scripts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes in code, as the Unity scenes would hold them: blank objects carrying the
/// game's scripts, with every public field the scripts read pointed at its object. Templates
/// (prefabs) are built hidden. No art; sizes and offsets are plain.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The lobby has a core library but no mbvCore. Its showcase car is a full land unit that is
	/// shown, while the spare turret stays hidden.
	/// </summary>
	public static void buildLobby()
	{
		camera();

		// Here mbvCoreLib sits on the canvas object, whereas the arena puts it on Core.
		mbvCoreLib vvCoreLib = obj("cvsUi", null, typeof(Canvas), typeof(mbvCoreLib)).GetComponent<mbvCoreLib>();
		vvCoreLib.goAcc_Wheel1a = obj("acc_Wheel1a", null);

		mbvUi_Lobby vvLobby = obj("cvsLobby", null, typeof(Canvas), typeof(mbvUi_Lobby)).GetComponent<mbvUi_Lobby>();
		vvLobby.goMesh_Car01b = landUnit("car01b");
		// landUnit returns its unit hidden, so the car is shown again here. Without this, callAll
		// would never start or update its scripts.
		vvLobby.goMesh_Car01b.SetActive(true);
		vvLobby.goAcc_Turret1a = obj("acc_Turret1a", null);
		vvLobby.goAcc_Turret1a.SetActive(false);
		// Both scenes reuse child names such as txtLabel, and only the full paths printed by
		// Commands.show, for example cvsLobby/pnlValue_Level/txtLabel, tell them apart.
		vvLobby.pnlValue_Level = valueLevel(vvLobby.transform);
		vvLobby.pnlValue_Money1 = valueMoney1(vvLobby.transform);
	} // func

	public static void buildArena()
	{
		camera().transform.position = new Vector3(0, 3, -110);

		// The interface's scripts start before the core's, which hides panels.
		GameObject goCore = obj("Core", null);
		// Texts under this canvas count as shown by Commands.show only while the Canvas is
		// enabled.
		Canvas cvsUi = ui("cvsUi", null, typeof(Canvas), typeof(mbvUi)).GetComponent<Canvas>();
		// Panels get the goCore reference now, although mbvCore is added to it further down.
		buildUi(cvsUi.GetComponent<mbvUi>(), goCore);
		mbvHelm vvHelm = ui("Helm", cvsUi.transform, typeof(mbvHelm)).GetComponent<mbvHelm>();
		vvHelm.goCore = goCore;
		vvHelm.goHelmBall = ui("helmBall", vvHelm.transform);
		obj("Ads", null, typeof(mbvAds)).GetComponent<mbvAds>().goCore = goCore;
		// AdmobInterstitial reads ccvAdUnitId in its Start, so the id must be set here, before
		// loadScene's callAll starts the scripts.
		obj("Admob", null, typeof(AdmobInterstitial)).GetComponent<AdmobInterstitial>().ccvAdUnitId = "interstitial";

		mbvCore vvCore = goCore.AddComponent<mbvCore>();
		// Unlike in the lobby, the wheel accessory here is a hidden template.
		goCore.AddComponent<mbvCoreLib>().goAcc_Wheel1a = template(obj("acc_Wheel1a", null));
		vvCore.cvsUi = cvsUi;
		vvCore.txtMis1Count = text("txtMis1Count", vvHelm.transform);
		vvCore.txtMis2Count = text("txtMis2Count", vvHelm.transform);
		vvCore.txtMis3Count = text("txtMis3Count", vvHelm.transform);
		// These GUIText objects are roots without a canvas. Commands.show still lists them,
		// because isShown asks no canvas of a GUIText.
		vvCore.txtLog = obj("txtLog", null, typeof(GUIText)).GetComponent<GUIText>();
		vvCore.txtText1 = obj("txtText1", null, typeof(GUIText)).GetComponent<GUIText>();
		// cvsSelUnit is a separate root canvas, so disabling it hides its two texts without
		// touching cvsUi.
		vvCore.cvsSelUnit = obj("cvsSelUnit", null, typeof(Canvas)).GetComponent<Canvas>();
		vvCore.txtSU_UnitName = text("txtSU_UnitName", vvCore.cvsSelUnit.transform);
		vvCore.txtSU_Genel = text("txtSU_Genel", vvCore.cvsSelUnit.transform);
		vvCore.goPoint = obj("point", null);

		// Each land template owns its mesh and wheels. cloneHierarchy copies those children, and
		// repointFields turns the unit's wheel and mesh fields to the copy's own children.
		vvCore.goUnit_Land1a = template(landUnit("unit_Land1a"));
		vvCore.goUnit_Land1b = template(landUnit("unit_Land1b"));
		vvCore.goUnit_Land1c = template(landUnit("unit_Land1c"));
		vvCore.goUnit_Land1d = template(landUnit("unit_Land1d"));
		vvCore.goUnit_Land1e = template(landUnit("unit_Land1e"));
		// The loot kinds all share mbvUnit_Loot1 and a collider, and get no rigidbody.
		vvCore.goUnit_Air1 = template(obj("unit_Air1", null, typeof(mbvUnit_Loot1), typeof(Collider)));
		vvCore.goUnit_Flag1 = template(obj("unit_Flag1", null, typeof(mbvUnit_Loot1), typeof(Collider)));
		vvCore.goUnit_Energy1 = template(obj("unit_Energy1", null, typeof(mbvUnit_Loot1), typeof(Collider)));
		vvCore.goUnit_Loot1 = template(obj("unit_Loot1", null, typeof(mbvUnit_Loot1), typeof(Collider)));
		vvCore.goAcc_Turret1a = template(obj("acc_Turret1a", null));

		// Only the bolts 1b and 1c get a trail.
		vvCore.goMis_Bolt1a = template(bolt("mis_Bolt1a", false));
		vvCore.goMis_Bolt1b = template(bolt("mis_Bolt1b", true));
		vvCore.goMis_Bolt1c = template(bolt("mis_Bolt1c", true));
		vvCore.goExplosion1a = template(obj("explosion1a", null, typeof(mbvExplosion1)));
		vvCore.goExplosion1b = template(obj("explosion1b", null, typeof(mbvExplosion1)));

		vvCore.goGround1a = template(obj("ground1a", null));
		// cloneHierarchy copies the tag, so every copy of the ground keeps TagType.Ground.
		vvCore.goGround1a.tag = TagType.Ground;
		vvCore.goEnv_Tree1a = template(tree("env_Tree1a"));
		vvCore.goEnv_Tree1b = template(tree("env_Tree1b"));
		vvCore.goEnv_Grass1a = template(obj("env_Grass1a", null, typeof(mbvEnv_Grass1)));
		vvCore.goEnv_Grass1b = template(obj("env_Grass1b", null, typeof(mbvEnv_Grass1)));
		vvCore.goEnv_Stain1a = template(obj("env_Stain1a", null, typeof(mbvEnv_Stain1)));
		vvCore.goEnv_Stain1b = template(obj("env_Stain1b", null, typeof(mbvEnv_Stain1)));
		vvCore.goEnv_Stain1c = template(obj("env_Stain1c", null, typeof(mbvEnv_Stain1)));
		// The chained assignment gives the Stain tag to all three stain templates.
		vvCore.goEnv_Stain1a.tag = vvCore.goEnv_Stain1b.tag = vvCore.goEnv_Stain1c.tag = TagType.Stain;
		vvCore.goEnv_Rock1a = template(obj("env_Rock1a", null, typeof(mbvEnv_Rock1), typeof(Collider)));
		// Rocks and trees get radius 1, land units 1.5 and bolts 0.3.
		vvCore.goEnv_Rock1a.GetComponent<Collider>().radius = 1;
	} // func

	/// <summary>
	/// Every panel is a direct child of cvsUi, and each text or image is a child of its panel,
	/// giving show paths such as cvsUi/pnlMarket/txtPrice01. Each panel script gets goCore.
	/// </summary>
	private static void buildUi(mbvUi ppUi, GameObject goCore)
	{
		Transform trUi = ppUi.transform;
		ppUi.pnlReserve = ui("pnlReserve", trUi);
		ppUi.pnlLoading = ui("pnlLoading", trUi);
		// This is the only text given a value at build time.
		text("txtLoading", ppUi.pnlLoading.transform).text = "Loading";
		ppUi.pnlMissileInfo = ui("pnlMissileInfo", trUi);
		ppUi.txtMissileInfo = text("txtMissileInfo", ppUi.pnlMissileInfo.transform);
		ppUi.pnlMoney1 = ui("pnlMoney1", trUi);
		ppUi.txtMoney1 = text("txtMoney1", ppUi.pnlMoney1.transform);

		ppUi.pnlMarket = ui("pnlMarket", trUi, typeof(mbvMarket));
		mbvMarket vvMarket = ppUi.pnlMarket.GetComponent<mbvMarket>();
		vvMarket.goCore = goCore;
		vvMarket.txtInfo1 = text("txtInfo1", vvMarket.transform);
		vvMarket.txtPrice01 = text("txtPrice01", vvMarket.transform);
		vvMarket.txtCount01 = text("txtCount01", vvMarket.transform);
		vvMarket.txtPrice02 = text("txtPrice02", vvMarket.transform);
		vvMarket.txtCount02 = text("txtCount02", vvMarket.transform);
		vvMarket.txtPrice03 = text("txtPrice03", vvMarket.transform);
		vvMarket.txtCount03 = text("txtCount03", vvMarket.transform);
		vvMarket.txtPrice_Hlt_01 = text("txtPrice_Hlt_01", vvMarket.transform);
		vvMarket.txtCount_Hlt_01 = text("txtCount_Hlt_01", vvMarket.transform);

		ppUi.pnlGameOver = ui("pnlGameOver", trUi, typeof(mbvGameOver));
		mbvGameOver vvGameOver = ppUi.pnlGameOver.GetComponent<mbvGameOver>();
		vvGameOver.goCore = goCore;
		vvGameOver.txtHeader = text("txtHeader", vvGameOver.transform);
		vvGameOver.txtStatus = text("txtStatus", vvGameOver.transform);
		vvGameOver.txtValue1 = text("txtValue1", vvGameOver.transform);
		vvGameOver.txtValue2 = text("txtValue2", vvGameOver.transform);
		vvGameOver.txtValue3 = text("txtValue3", vvGameOver.transform);
		vvGameOver.txtExp1 = text("txtExp1", vvGameOver.transform);
		vvGameOver.pnlValue_Level = valueLevel(vvGameOver.transform);
		vvGameOver.pnlValue_Money1 = valueMoney1(vvGameOver.transform);

		ppUi.pnlIndicator = ui("pnlIndicator", trUi, typeof(mbvIndicator));
		mbvIndicator vvIndicator = ppUi.pnlIndicator.GetComponent<mbvIndicator>();
		vvIndicator.goCore = goCore;
		vvIndicator.txtLabel = text("txtLabel", vvIndicator.transform);
		vvIndicator.goItem = uiItem("goItem", vvIndicator.transform);

		ppUi.pnlUnitInfo1 = ui("pnlUnitInfo1", trUi);
		ppUi.txtHealthInfo1 = text("txtHealthInfo1", ppUi.pnlUnitInfo1.transform);
		ppUi.imgPercentFront1 = ui("imgPercentFront1", ppUi.pnlUnitInfo1.transform, typeof(Image)).GetComponent<Image>();
		ppUi.imgItemInfo1 = uiItem("imgItemInfo1", ppUi.pnlUnitInfo1.transform).GetComponent<Image>();
		ppUi.pnlUnitInfo2 = ui("pnlUnitInfo2", trUi);
		ppUi.txtHealthInfo2 = text("txtHealthInfo2", ppUi.pnlUnitInfo2.transform);
		ppUi.imgPercentFront2 = ui("imgPercentFront2", ppUi.pnlUnitInfo2.transform, typeof(Image)).GetComponent<Image>();
		ppUi.imgItemInfo2 = uiItem("imgItemInfo2", ppUi.pnlUnitInfo2.transform).GetComponent<Image>();

		ppUi.pnlMiniMap = ui("pnlMiniMap", trUi, typeof(mbvMiniMap));
		mbvMiniMap vvMiniMap = ppUi.pnlMiniMap.GetComponent<mbvMiniMap>();
		vvMiniMap.goCore = goCore;
		// The map items are made without a parent and so have no canvas above them. isShown
		// therefore fails, and Commands.show never lists these images.
		vvMiniMap.pnlItem_Enemy01 = ui("mmItem_Enemy01", null, typeof(Image));
		vvMiniMap.pnlItem_Friend01 = ui("mmItem_Friend01", null, typeof(Image));
		ppUi.pnlMap = ui("pnlMap", trUi, typeof(mbvMap));
		mbvMap vvMap = ppUi.pnlMap.GetComponent<mbvMap>();
		vvMap.goCore = goCore;
		vvMap.pnlItem_Enemy01 = ui("mapItem_Enemy01", null, typeof(Image));
		vvMap.pnlItem_Friend01 = ui("mapItem_Friend01", null, typeof(Image));

		ppUi.pnlToolTip1 = ui("pnlToolTip1", trUi);
		ppUi.imgArrow1 = ui("imgArrow1", ppUi.pnlToolTip1.transform, typeof(Image)).GetComponent<Image>();
		ppUi.txtToolTip1 = text("txtToolTip1", ppUi.pnlToolTip1.transform);
	} // func

	private static GameObject camera()
	{
		return obj("Main Camera", null, typeof(Camera));
	} // func

	/// <summary>
	/// With a null parent the object stays a root, and its show path starts with its own name.
	/// </summary>
	private static GameObject obj(string ppName, Transform ppParent, params Type[] ppComponents)
	{
		GameObject vvGo = new GameObject(ppName, ppComponents);
		if (ppParent != null) vvGo.transform.SetParent(ppParent, false);
		return vvGo;
	} // func

	private static GameObject ui(string ppName, Transform ppParent, params Type[] ppComponents)
	{
		// The RectTransform type goes first, ahead of the caller's types. For example, ui("x", p,
		// typeof(Image)) passes RectTransform and then Image to obj.
		Type[] arrTypes = new Type[ppComponents.Length + 1];
		arrTypes[0] = typeof(RectTransform);
		ppComponents.CopyTo(arrTypes, 1);
		return obj(ppName, ppParent, arrTypes);
	} // func

	private static Text text(string ppName, Transform ppParent)
	{
		return ui(ppName, ppParent, typeof(Text)).GetComponent<Text>();
	} // func

	private static GameObject template(GameObject ppGo)
	{
		// The object itself is returned so that a call can wrap a builder inline. Being hidden, it
		// gets no Start, FixedUpdate or Update from callAll.
		ppGo.SetActive(false);
		return ppGo;
	} // func

	// A unit icon: one image a kind, all hidden until setImage picks one.
	private static GameObject uiItem(string ppName, Transform ppParent)
	{
		mbvUiItem vvItem = ui(ppName, ppParent, typeof(Image), typeof(mbvUiItem)).GetComponent<mbvUiItem>();
		vvItem.img_Car01_a = ui("img_Car01_a", vvItem.transform, typeof(Image)).GetComponent<Image>();
		vvItem.img_Car01_b = ui("img_Car01_b", vvItem.transform, typeof(Image)).GetComponent<Image>();
		vvItem.img_Car01_c = ui("img_Car01_c", vvItem.transform, typeof(Image)).GetComponent<Image>();
		vvItem.img_Car01_d = ui("img_Car01_d", vvItem.transform, typeof(Image)).GetComponent<Image>();
		vvItem.img_Car01_e = ui("img_Car01_e", vvItem.transform, typeof(Image)).GetComponent<Image>();
		vvItem.img_Flag01_a = ui("img_Flag01_a", vvItem.transform, typeof(Image)).GetComponent<Image>();
		vvItem.img_Loot01_a = ui("img_Loot01_a", vvItem.transform, typeof(Image)).GetComponent<Image>();
		return vvItem.gameObject;
	} // func

	private static GameObject valueLevel(Transform ppParent)
	{
		mbvValue_Level vvValue = ui("pnlValue_Level", ppParent, typeof(mbvValue_Level)).GetComponent<mbvValue_Level>();
		vvValue.txtLabel = text("txtLabel", vvValue.transform);
		vvValue.txtValue = text("txtValue", vvValue.transform);
		vvValue.txtLevel = text("txtLevel", vvValue.transform);
		vvValue.imgFront = ui("imgFront", vvValue.transform, typeof(Image)).GetComponent<Image>();
		return vvValue.gameObject;
	} // func

	private static GameObject valueMoney1(Transform ppParent)
	{
		mbvValue_Money1 vvValue = ui("pnlValue_Money1", ppParent, typeof(mbvValue_Money1)).GetComponent<mbvValue_Money1>();
		vvValue.txtLabel = text("txtLabel", vvValue.transform);
		vvValue.txtValue = text("txtValue", vvValue.transform);
		return vvValue.gameObject;
	} // func

	// A tank: rigidbody, collider, and four wheels each with its wheel collider and detail slots.
	private static GameObject landUnit(string ppName)
	{
		GameObject vvUnit = obj(ppName, null, typeof(mbvUnit_Land1), typeof(Rigidbody), typeof(Collider));
		// The unit is hidden before its children are added. Callers that want it visible, such as
		// buildLobby, must show it themselves.
		vvUnit.SetActive(false);
		vvUnit.GetComponent<Collider>().radius = 1.5f;
		mbvUnit_Land1 vvScr = vvUnit.GetComponent<mbvUnit_Land1>();
		vvScr.goMesh = obj("mesh", vvUnit.transform, typeof(MeshRenderer));
		// ppX -1 puts a wheel on the left and ppZ 1 at the front, so wlFL lands at (-1, 0.5, 1)
		// and wlRR at (1, 0.5, -1).
		vvScr.goWlFL = wheel("wlFL", vvUnit.transform, -1, 1);
		vvScr.goWlFR = wheel("wlFR", vvUnit.transform, 1, 1);
		vvScr.goWlRL = wheel("wlRL", vvUnit.transform, -1, -1);
		vvScr.goWlRR = wheel("wlRR", vvUnit.transform, 1, -1);
		// Each wheel collider is looked up on the wheel objects just made, so these fields point
		// inside the unit's own hierarchy.
		vvScr.wcFL = vvScr.goWlFL.GetComponent<WheelCollider>();
		vvScr.wcFR = vvScr.goWlFR.GetComponent<WheelCollider>();
		vvScr.wcRL = vvScr.goWlRL.GetComponent<WheelCollider>();
		vvScr.wcRR = vvScr.goWlRR.GetComponent<WheelCollider>();
		return vvUnit;
	} // func

	private static GameObject wheel(string ppName, Transform ppUnit, float ppX, float ppZ)
	{
		mbvWheel vvWheel = obj(ppName, ppUnit, typeof(WheelCollider), typeof(mbvWheel)).GetComponent<mbvWheel>();
		vvWheel.transform.localPosition = new Vector3(ppX, 0.5f, ppZ);
		// Each wheel gets three detail children, lp1 to lp3.
		vvWheel.goWheel_lp1 = obj("lp1", vvWheel.transform);
		vvWheel.goWheel_lp2 = obj("lp2", vvWheel.transform);
		vvWheel.goWheel_lp3 = obj("lp3", vvWheel.transform);
		return vvWheel.gameObject;
	} // func

	// Bolts are triggers; the heavy ones leave a trail whose tint fades.
	private static GameObject bolt(string ppName, bool isTrail)
	{
		GameObject vvBolt = obj(ppName, null, typeof(mbvBolt1), typeof(Collider));
		// The collider is a trigger with a small radius of 0.3.
		vvBolt.GetComponent<Collider>().isTrigger = true;
		vvBolt.GetComponent<Collider>().radius = 0.3f;
		obj("mesh", vvBolt.transform, typeof(MeshRenderer));
		if (isTrail)
		{
			// Each trailed bolt template gets a new material of its own.
			Material vvMat = new Material("mtTrail");
			// The tint starts opaque white, with alpha 1.
			vvMat.SetColor("_TintColor", new Color(1, 1, 1, 1));
			obj("trail", vvBolt.transform, typeof(TrailRenderer)).GetComponent<TrailRenderer>().materials = new Material[] { vvMat };
		}
		return vvBolt;
	} // func

	private static GameObject tree(string ppName)
	{
		mbvEnv_Tree1 vvTree = obj(ppName, null, typeof(mbvEnv_Tree1), typeof(Collider)).GetComponent<mbvEnv_Tree1>();
		// The collider sits on the tree's root, and poly1 and poly2 are empty children for the
		// script's fields.
		vvTree.GetComponent<Collider>().radius = 1;
		vvTree.goPoly1 = obj("poly1", vvTree.transform);
		vvTree.goPoly2 = obj("poly2", vvTree.transform);
		return vvTree.gameObject;
	} // func
} // cls
