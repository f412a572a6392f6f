/*
 * Holds the names of three scene objects as static strings.
 */
using UnityEngine;

public class GameObjectNames {
	public static string MOOSEMAN = "Mooseman";
	public static string CAMERA_BOUNDS = "CameraBounds";
	public static string FORCE_FIELD = "ForceField";
}
