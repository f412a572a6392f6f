/*
 * Drives the collectible system through scenes built with Scene: a secret pickup, saving and
 * reloading collected ids, the gallery menu with its per-collectible screens, and myth idols. Each
 * test starts from Scene.New over a new save folder, so ids saved by one test are not in the next
 * test's file. The hero reaches pickups and idols through Walk. Results are read from the
 * CollectibleManager singleton, the save file through Saved, the indicators' animator triggers and
 * SecretManager's get sound. Menu builds the gallery's prefabs in code and runs one frame, so the
 * menu creates its buttons and screens from them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class CollectiblesTest
{
	/// <summary>
	/// Trigger name the indicator animators receive when something is found; it is read back with
	/// GetBool.
	/// </summary>
	const string Found = "CollectibleFound";
	static CollectibleManager Manager => CollectibleManager.Instance;
	static AudioSource GetSound => SecretManager.Instance.getSound;

	/// <summary>
	/// The deleted object is a child of the collectible, so it is active along with it; the pickup
	/// test reads an Animator on it to see the deletion start.
	/// </summary>
	static SecretCollectible Pickup(string collectibleId, float positionX)
	{
		var collectible = Trigger<SecretCollectible>(positionX);
		collectible.collectibleId = collectibleId;
		collectible.deletedObject = Create("Deleted", collectible.gameObject);
		return collectible;
	}

	/// <summary>
	/// The default of 52 elements matches the ids Collectible1 to Collectible52 used below. The
	/// button prefab is activated after wiring, while the screen prefab stays an inactive root.
	/// </summary>
	static CollectibleMenu Menu(int elementCount = 52)
	{
		var canvas = Create("Canvas");
		var menu = Create("Menu", canvas).Add<CollectibleMenu>();
		menu.elementCount = elementCount;
		menu.buttonParent = Create("Buttons", menu.gameObject).transform;
		menu.notCollectedSprite = new Sprite { name = "notCollected" };
		var button = menu.collectibleButtonPrefab = Create("Button");
		button.Add<Button>();
		button.Add<Image>();
		button.Add<ChangeScreenButton>();
		button.Add<CollectibleButton>().exclamationMark = Create("Mark", button);
		button.SetActive(true);
		var screenObject = menu.collectibleScreenPrefab = Create("Screen");
		var screen = screenObject.Add<CollectibleScreen>();
		screen.titleText = Create("Title", screenObject).Add<Text>();
		screen.collectibleText = Create("Text", screenObject).Add<Text>();
		screen.bookLinkText = Create("Book", screenObject).Add<Text>();
		screen.image = screenObject.Add<Image>();
		screen.changeScreenButton = Create("Back", screenObject).Add<ChangeScreenButton>();
		canvas.SetActive(true);
		// The canvas is a root, so the menu only wakes when the canvas is activated; this frame
		// lets it build its buttons and screens.
		Host.Frame();
		return menu;
	}

	// Whether the button can be clicked, its sprite's name and whether its new mark shows.
	static (bool, string, bool) Shows(GameObject button) =>
		(button.GetComponent<Button>().interactable, button.GetComponent<Image>().sprite.name, button.GetComponent<CollectibleButton>().exclamationMark.activeSelf);

	[Fact]
	public void PickupCollectsSavesAndDeletesOnce()
	{
		Scene.New();
		var deletedAnimator = Pickup("Collectible3", 0).deletedObject.Add<Animator>();
		// The animator starts disabled, so seeing it enabled afterwards shows the pickup turned it
		// on.
		deletedAnimator.enabled = false;
		var hint = CollectibleIndicator.Instance.animator;
		Walk(0);
		Assert.True(GetSound.isPlaying && hint.GetBool(Found) && deletedAnimator.enabled && deletedAnimator.GetBool("Delete"));
		Assert.True(Manager.IsCollected("Collectible3") && Saved("Collectible3"));
		// With the sound stopped and the trigger cleared, the check below only passes if coming
		// back to the pickup does not collect it a second time.
		GetSound.Stop();
		hint.ResetTrigger(Found);
		WalkOutAndBack(0);
		Assert.False(GetSound.isPlaying || hint.GetBool(Found));
	}

	[Fact]
	public void SaveReloadsAndAllCollectedNeedsAll()
	{
		var log = new List<string>();
		Application.logMessageReceived = (text, _, type) => log.Add(type + text);
		Scene.New();
		// Each entry is the LogType followed by the text, so a single warning shows that a fresh
		// save folder loads no collectibles.
		Assert.Equal("WarningNo collectibles loaded", Assert.Single(log));
		File.WriteAllLines(Path.Combine(Application.persistentDataPath, "collectibles.txt"), ["CollectiblesTestSaved"]);
		// Turning the manager off and on again makes it read the file written just above.
		Manager.enabled = false;
		Manager.enabled = true;
		Assert.True(Manager.IsCollected("CollectiblesTestSaved"));
		// Collects Collectible1 to Collectible51 and 51 myth ids, leaving Collectible52, the 52nd
		// button, as the only one uncollected.
		for (int i = 1; i < 52; i++)
		{
			Manager.SetCollected("Collectible" + i);
			Manager.SetCollected(MythUtil.MythId("CollectiblesTest" + i));
		}
		// The button at index 51 belongs to Collectible52: it cannot be clicked, shows the
		// not-collected sprite and has no mark.
		Assert.Equal((false, "notCollected", false), Shows(Menu().buttons[51]));
		Assert.False(Manager.AllCollected());
		Manager.SetCollected("Collectible52");
		Assert.True(Manager.AllCollected());
	}

	[Fact]
	public void GalleryOpensScreenAndMarksViewed()
	{
		Scene.New();
		SecretManager.Instance.GetSecret("Collectible5");
		var menu = Menu();
		var canvas = menu.transform.parent;
		// Index 4 is Collectible5, which GetSecret collected above; its nextScreen is the screen
		// the menu built for it.
		var button = menu.buttons[4].GetComponent<ChangeScreenButton>();
		var screen = button.nextScreen.GetComponent<CollectibleScreen>();
		// Besides the menu, the canvas holds 52 more children, all inactive, which fits one hidden
		// screen per element.
		Assert.Equal((52, 53), (menu.buttonParent.childCount, canvas.childCount));
		Assert.Equal(52, Enumerable.Range(0, 53).Count(i => !canvas.GetChild(i).gameObject.activeSelf));
		// Collected but not yet viewed: clickable, the "blank" sprite and the mark showing; once
		// viewed, the mark goes away.
		Assert.Equal((true, "blank", true), Shows(button.gameObject));
		button.ChangeScreen();
		Assert.True(!menu.gameObject.activeSelf && screen.gameObject.activeSelf);
		Assert.True(Manager.IsViewed("Collectible5") && Saved("VIEWEDCollectible5"));
		Assert.Equal("Collectible 5", screen.titleText.text);
		Assert.Equal("\t\tPlaceholder text for collectible 5.\n\t\tSecond line.", screen.collectibleText.text);
		Assert.Equal("Book 1", screen.bookLinkText.text);
		screen.changeScreenButton.ChangeScreen();
		Assert.True(menu.gameObject.activeSelf && !screen.gameObject.activeSelf);
		Assert.Equal((true, "blank", false), Shows(button.gameObject));
		// A 53rd element throws, and the message names COLLECTIBLE53_IMAGE.
		Assert.Contains("COLLECTIBLE53_IMAGE", Assert.Throws<Exception>(() => Menu(53)).Message);
	}

	[Fact]
	public void MythIdolCollectsAndHints()
	{
		Scene.New();
		Trigger<MythIdol>(0).mythId = "2";
		var hintless = Trigger<MythIdol>(5);
		hintless.mythId = "CollectiblesTest";
		// The idol at x 5 has its hint turned off, and its id passes through MythUtil.MythId
		// before it is stored.
		hintless.showHint = false;
		var hint = MythIndicator.Instance.animator;
		Walk(5);
		Assert.True(!hint.GetBool(Found) && Manager.IsCollected(MythUtil.MythId("CollectiblesTest")));
		Walk(0);
		// A myth idol triggers its own indicator, but not SecretManager's get sound.
		Assert.True(hint.GetBool(Found) && !GetSound.isPlaying);
		Assert.True(Manager.IsCollected(MythUtil.MythId("2")) && Saved(MythUtil.MythId("2")));
	}
}
