// The start: plays the host's part. It builds a small scene in code, runs its frames while the
// hero walks into a collectible, then clicks that collectible's button in the gallery.
// The save folder is the first argument, or GAME_SAVE_DIR, or the stand-in's default.
using System;
using UnityEngine;
using UnityEngine.UI;

string saveDir = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
if (!string.IsNullOrEmpty(saveDir)) Application.persistentDataPath = saveDir;

GameObject Child(string name, GameObject parent)
{
    var go = new GameObject(name);
    go.transform.SetParent(parent == null ? null : parent.transform, false);
    return go;
}

// The game's singletons, wired while inactive, then woken as a scene loads.
var game = Child("Game", null);
game.SetActive(false);
game.AddComponent<DataPersistence>();
game.AddComponent<TranslationEngine>();
game.AddComponent<CollectibleManager>();
var secrets = game.AddComponent<SecretManager>();
secrets.getSound = game.AddComponent<AudioSource>();
secrets.foundSound = game.AddComponent<AudioSource>();
game.AddComponent<CollectibleIndicator>().animator = Child("IndicatorAnimator", game).AddComponent<Animator>();
game.SetActive(true);

var hero = Child(GameObjectNames.MOOSEMAN, null);
hero.transform.position = new Vector3(-3, 0, 0);
hero.AddComponent<BoxCollider2D>();
hero.AddComponent<Rigidbody2D>();
hero.AddComponent<MoosemanMarker>();
hero.AddComponent<MoosemanKarsController>();

var pickup = Child("Collectible1", null);
pickup.AddComponent<BoxCollider2D>();
var secretCollectible = pickup.AddComponent<SecretCollectible>();
secretCollectible.collectibleId = "Collectible1";

// The gallery: the menu with its button parent, and the button and screen prefabs.
var canvas = Child("Canvas", null);
var menuObject = Child("CollectibleMenu", canvas);
menuObject.SetActive(false);
var menu = menuObject.AddComponent<CollectibleMenu>();
menu.elementCount = 52;
menu.buttonParent = Child("Buttons", menuObject).transform;
menu.notCollectedSprite = new Sprite { name = "notCollected" };

var buttonPrefab = Child("ButtonPrefab", null);
buttonPrefab.SetActive(false);
buttonPrefab.AddComponent<Button>();
buttonPrefab.AddComponent<Image>();
buttonPrefab.AddComponent<ChangeScreenButton>();
buttonPrefab.AddComponent<CollectibleButton>().exclamationMark = Child("ExclamationMark", buttonPrefab);
menu.collectibleButtonPrefab = buttonPrefab;

var screenPrefab = Child("ScreenPrefab", null);
screenPrefab.SetActive(false);
var screenScript = screenPrefab.AddComponent<CollectibleScreen>();
screenScript.titleText = Child("Title", screenPrefab).AddComponent<Text>();
screenScript.collectibleText = Child("Text", screenPrefab).AddComponent<Text>();
screenScript.bookLinkText = Child("BookLink", screenPrefab).AddComponent<Text>();
screenScript.image = screenPrefab.AddComponent<Image>();
screenScript.changeScreenButton = Child("Back", screenPrefab).AddComponent<ChangeScreenButton>();
menu.collectibleScreenPrefab = screenPrefab;
buttonPrefab.SetActive(true);

// The player holds right until the hero has walked into the collectible.
Input.SetAxis("Horizontal", 1);
var manager = SingletonBehaviour<CollectibleManager>.Instance;
for (int frame = 0; frame < 200 && !manager.IsCollected("Collectible1"); frame++) Host.Frame();
Input.SetAxis("Horizontal", 0);
Console.WriteLine($"Hero at x={hero.transform.position.x:F2} after {Time.time:F2} s");
Console.WriteLine($"Collected Collectible1: {manager.IsCollected("Collectible1")}, pickup sound playing: {secrets.getSound.isPlaying}");
Console.WriteLine($"Saved in {Application.persistentDataPath}/collectibles.txt: {string.Join(", ", System.IO.File.ReadAllLines(System.IO.Path.Combine(Application.persistentDataPath, "collectibles.txt")))}");

// The player opens the gallery: the menu starts and builds its buttons and screens.
menuObject.SetActive(true);
Host.Frame();
GameObject button = menu.buttons[0];
var collectibleButton = button.GetComponent<CollectibleButton>();
Console.WriteLine($"Gallery: {menu.buttonParent.childCount} buttons; Collectible1 button interactable: {button.GetComponent<Button>().interactable}, sprite: {button.GetComponent<Image>().sprite}, new mark shown: {collectibleButton.exclamationMark.activeSelf}");
Console.WriteLine($"Collectible2 button interactable: {menu.buttons[1].GetComponent<Button>().interactable}, sprite: {menu.buttons[1].GetComponent<Image>().sprite}");

// The button's click, as its onClick wiring calls it in Unity.
ChangeScreenButton click = button.GetComponent<ChangeScreenButton>();
click.ChangeScreen();
GameObject screen = click.nextScreen;
var shown = screen.GetComponent<CollectibleScreen>();
Console.WriteLine($"Clicked: menu shown {menuObject.activeSelf}, screen shown {screen.activeSelf}");
Console.WriteLine($"Screen: title \"{shown.titleText.text}\", text \"{shown.collectibleText.text}\", book \"{shown.bookLinkText.text}\", viewed {manager.IsViewed("Collectible1")}");
shown.changeScreenButton.ChangeScreen();
Console.WriteLine($"Back: menu shown {menuObject.activeSelf}, screen shown {screen.activeSelf}, new mark shown: {collectibleButton.exclamationMark.activeSelf}");
