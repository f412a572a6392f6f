/*
 * Tests that secrets play the found or get sound, write the collectibles file only for get
 * notifications, and change the scene by moving the camera, deleting objects or deactivating an
 * object. Each test resets with Scene.New, builds a component with Trigger, fires it by walking
 * the hero in or by sending SecretGet, then checks the SecretManager sound sources.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class SecretsTest
{
	static AudioSource GetSound => SecretManager.Instance.getSound;
	static AudioSource FoundSound => SecretManager.Instance.foundSound;
	/// <summary>
	/// True while collectibles.txt is absent, which found-only notifications are expected to leave
	/// as it is.
	/// </summary>
	static bool NothingSaved => !File.Exists(Path.Combine(Application.persistentDataPath, "collectibles.txt"));

	// Sends SecretGet to the component's object, as the secret code input does.
	static void SendSecretGet(Component component) => component.gameObject.SendMessage("SecretGet");

	[Fact]
	public void SecretPlaysFoundSoundOnce()
	{
		Scene.New();
		Trigger<Secret>(0);
		Walk(0);
		Assert.True(FoundSound.isPlaying);
		// Stopping the sound first means any sound playing after walking back in can only come
		// from a second firing.
		FoundSound.Stop();
		WalkOutAndBack(0);
		Assert.False(FoundSound.isPlaying || GetSound.isPlaying);
	}

	[Fact]
	public void CodeListenersMoveCameraAndDelete()
	{
		Scene.New();
		var camera = SmoothCamera2D.Instance;
		camera.target = Hero.transform;
		var cameraListener = Trigger<CameraPositionListener>(5);
		cameraListener.leftPosition = true;
		cameraListener.notifyFound = true;
		SendSecretGet(cameraListener);
		Host.Run(3);
		// A found notification plays only the found sound and saves nothing.
		Assert.True(FoundSound.isPlaying && NothingSaved && !GetSound.isPlaying);
		Assert.Equal(-12, camera.transform.position.x, 0.01f);
		FoundSound.Stop();
		var deleteListener = Trigger<GameObjectDeleteListener>(5);
		var deletedObjects = new[] { new GameObject("First"), new GameObject("Second") };
		deleteListener.gameObjects = deletedObjects;
		deleteListener.notifyGet = true;
		deleteListener.secretId = "SecretsTestDelete";
		SendSecretGet(deleteListener);
		// A get notification saves its secretId and plays the get sound, but the objects still
		// exist right after the message.
		Assert.True(deletedObjects[1] != null && Saved("SecretsTestDelete") && GetSound.isPlaying && !FoundSound.isPlaying);
		Host.Frame();
		// Deletion shows only after a frame; Unity's overloaded == reports destroyed objects as
		// null.
		Assert.All(deletedObjects, deleted => Assert.True(deleted == null));
	}

	[Fact]
	public void DisableSecretHidesObject()
	{
		Scene.New();
		var disable = Trigger<SecretGameObjectDisable>(5);
		disable.disabledObject = new GameObject("Disabled");
		SendSecretGet(disable);
		Assert.True(FoundSound.isPlaying && NothingSaved && !disable.disabledObject.activeSelf);
	}
}
