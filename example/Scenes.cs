// The host's part: the game's scenes, built in code as the Unity editor would have wired them, in their plainest
// form: every object the scripts find by name or reference by field, with blank placeholders for art and sound.
// World units are screen pixels (640 x 960, origin bottom left); the camera looks along +z.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Host.RegisterScene(0, "Menu", Menu);
		Host.RegisterScene(1, "GameplayScene", Gameplay);
		Host.RegisterScene(2, "iTweenTest", ITweenTest);
	}

	static void Menu()
	{
		Camera();
		var navigation = Make("MenuNavigationController", null, 0, 0).AddComponent<MenuNavigationController>();
		var store = Make("InAppController", null, 0, 0).AddComponent<InAppController>();
		var gameInfo = Make("GameInfo", null, 0, 0).AddComponent<GameInfo>();
		gameInfo.tag = "gameinfo";
		var register = Make("ServerRegisterUserController", null, 0, 0).AddComponent<ServerRegisterUserController>();
		register.pushManager = Make("ECPNManager", null, 0, 0).AddComponent<ECPNManager>();
		var rankingList = Make("ServerRankingListController", null, 0, 0).AddComponent<ServerRankingListController>();
		var mail = Make("ServerMailController", null, 0, 0).AddComponent<ServerMailController>();

		var main = MenuPart<MenuMainController>("Roulette", navigation, store);
		main.newGameButton = Button("new game", null, 320, 560, "New game", main.gameObject, "NewGamePressed");
		main.addTimeButton = Button("add time", null, 320, 460, "Add time", main.gameObject, "AddTimePressed");
		main.rankingsButton = Button("rankings", null, 320, 360, "Rankings", main.gameObject, "RankingsPressed");
		navigation.menuMainController = main;

		var newGame = MenuPart<MenuNewGameController>("New game", navigation, store);
		newGame.threeMinButton = Button("3 min", null, 320, 560, "3 min", newGame.gameObject, "ThreeMinPressed");
		newGame.fiveMinButton = Button("5 min", null, 320, 460, "5 min", newGame.gameObject, "FiveMinPressed");
		newGame.tenMinButton = Button("10 min", null, 320, 360, "10 min", newGame.gameObject, "TenMinPressed");
		newGame.backButton = Button("back", null, 320, 260, "Back", newGame.gameObject, "BackPressed");
		newGame.gameInfo = gameInfo;
		navigation.menuNewGameController = newGame;

		var addTime = MenuPart<MenuAddTimeController>("Add time", navigation, store);
		addTime.fivePercentButton = Button("5% button", null, 320, 560, "+5% time", addTime.gameObject, "FivePercentPressed");
		addTime.tenPercentButton = Button("10% button", null, 320, 460, "+10% time", addTime.gameObject, "TenPercentPressed");
		addTime.twentyFivePercentButton = Button("25% button", null, 320, 360, "+25% time", addTime.gameObject, "TwentyFivePercentPressed");
		addTime.restoreButton = Button("restore", null, 320, 260, "Restore purchases", addTime.gameObject, "RestorePressed");
		addTime.backButton = Button("back", null, 320, 160, "Back", addTime.gameObject, "BackPressed");
		navigation.menuAddTimeController = addTime;
		store.menuAddTimeController = addTime;

		var rankings = MenuPart<MenuRankingsController>("Rankings", navigation, store);
		rankings.threeMinButton = Button("3 min ranking", null, 320, 560, "3 min", rankings.gameObject, "ThreeMinPressed");
		rankings.fiveMinButton = Button("5 min ranking", null, 320, 460, "5 min", rankings.gameObject, "FiveMinPressed");
		rankings.tenMinButton = Button("10 min ranking", null, 320, 360, "10 min", rankings.gameObject, "TenMinPressed");
		rankings.backButton = Button("back", null, 320, 260, "Back", rankings.gameObject, "BackPressed");
		navigation.menuRankingsController = rankings;

		var table = MenuPart<MenuRankingsTableController>("Top 10", navigation, store);
		table.table = Make("table", null, 320, 450);
		var rows = new List<tk2dTextMesh>[] { new List<tk2dTextMesh>(), new List<tk2dTextMesh>(), new List<tk2dTextMesh>() };
		for (int row = 0; row < 10; row++)
		{
			rows[0].Add(Text("position " + (row + 1), table.table, 80, 680 - row * 45, ""));
			rows[1].Add(Text("name " + (row + 1), table.table, 260, 680 - row * 45, ""));
			rows[2].Add(Text("score " + (row + 1), table.table, 520, 680 - row * 45, ""));
		}
		table.positionMeshes = rows[0].ToArray();
		table.nameMeshes = rows[1].ToArray();
		table.scoreMeshes = rows[2].ToArray();
		table.backButton = Button("back", null, 320, 160, "Back", table.gameObject, "BackPressed");
		table.serverRankingListController = rankingList;
		rankingList.menuRankingsTableController = table;
		navigation.menuRankingsTableController = table;

		var brand = Make("ServerBrandedGraphicsController", null, 0, 0).AddComponent<ServerBrandedGraphicsController>();
		GameObject brandPlane = Make("brand image", null, 320, 80);
		brandPlane.AddComponent<Renderer>();
		brandPlane.SetActive(false);
		brand.brandedImagePlane = new[] { brandPlane };
		brand.defaultGraphic = new[] { Text("default brand", null, 320, 80, "Roulette").gameObject };

		var mailAlert = Alert<AlertMailController>("mail alert", "Your e-mail", "We will send you news of the game", null);
		GameObject field = Make("mail", mailAlert.alertGO, 320, 480);
		field.AddComponent<BoxCollider>().size = new Vector3(400, 60, 1);
		mailAlert.mailTextInput = field.AddComponent<tk2dUITextInput>();
		mailAlert.mailTextInput.emptyDisplayLabel = Text("mail placeholder", field, 320, 480, "e-mail address").gameObject;
		mailAlert.mailTextInput.inputLabel = Text("mail text", field, 320, 480, "").gameObject;
		mailAlert.serverMailController = mail;
		mail.alertMailController = mailAlert;
		var textAlert = Alert<AlertTextController>("text alert", "Newsletter", "Sign up for news of the game?", mailAlert);
		var imageAlert = Alert<AlertImageController>("image alert", "Our partner", "", mailAlert);
		imageAlert.alertImagePlane = Make("alert image", imageAlert.alertGO, 320, 500);
		imageAlert.alertImagePlane.AddComponent<Renderer>();
		var activator = Make("AlertActivateController", null, 0, 0).AddComponent<AlertActivateController>();
		activator.alertContainer = textAlert.gameObject;
		Button("newsletter", null, 560, 60, "News", activator.gameObject, "ShowAlertPressed");
	}

	static void ITweenTest()
	{
		Camera();
		Make("SampleInfo", null, 0, 0).AddComponent<SampleInfo>();
	}

	// A menu part: its controller and the title that moves out and in with its buttons.
	static T MenuPart<T>(string title, MenuNavigationController navigation, InAppController store) where T : MenuController
	{
		var part = Make(typeof(T).Name, null, 0, 0).AddComponent<T>();
		part.menuNavigationController = navigation;
		part.inAppController = store;
		part.logoGameObject = Text("title", null, 320, 800, title).gameObject;
		return part;
	}

	// An alert in front of the menu: dimmer, title, message, OK and Cancel, hidden by its script at start.
	static T Alert<T>(string name, string title, string message, AlertMailController next) where T : AlertController
	{
		var alert = Make(typeof(T).Name, null, 320, 480).AddComponent<T>();
		alert.alertDimmer = Make("dimmer", alert.gameObject, 320, 480);
		alert.alertDimmer.AddComponent<tk2dSprite>();
		alert.alertGO = Z(Make(name, alert.gameObject, 320, 480), -10);
		alert.alertTitleGO = Text("alert title", alert.alertGO, 320, 640, title).gameObject;
		alert.alertMessageGO = Text("alert message", alert.alertGO, 320, 580, message).gameObject;
		alert.normalButtonTitleTextMesh = Label(Button("ok", alert.alertGO, 220, 360, "OK", alert.gameObject, "OkPressed"));
		alert.pressedButtonTitleTextMesh = alert.normalButtonTitleTextMesh;
		Button("cancel", alert.alertGO, 420, 360, "Cancel", alert.gameObject, "CancelPressed");
		alert.mailAlertController = next;
		return alert;
	}

	static void Camera()
	{
		GameObject camera = Z(Make("Main Camera", null, 320, 480), -100);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	static GameObject Make(string name, GameObject parent, float x, float y)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.position = new Vector3(x, y, parent == null ? 0 : parent.transform.position.z);
		return go;
	}

	static tk2dTextMesh Text(string name, GameObject parent, float x, float y, string text)
	{
		var mesh = Make(name, parent, x, y).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		mesh.color = Color.white;
		return mesh;
	}

	static tk2dTextMesh Label(GameObject button)
	{
		return button.GetComponent<tk2dUIUpDownButton>().upStateGO.GetComponentsInChildren<tk2dTextMesh>()[0];
	}

	// A tk2d button: a box to tap, a click message to its target, an up state with a sprite and the label.
	static GameObject Button(string name, GameObject parent, float x, float y, string label, GameObject target, string message)
	{
		GameObject button = Make(name, parent, x, y);
		button.AddComponent<BoxCollider>().size = new Vector3(260, 70, 1);
		var item = button.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target;
		item.SendMessageOnClickMethodName = message;
		GameObject up = Make("up", button, x, y);
		up.AddComponent<tk2dSprite>().color = Color.white;
		button.AddComponent<tk2dUIUpDownButton>().upStateGO = up;
		Text(name, up, x, y, label);
		return button;
	}
}
