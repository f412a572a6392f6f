// Stand-in for EasySprite_PlasmaRainbow, a bought shader effect: only the field src/ sets. There is
// no shader here; _Alpha keeps the value the game gives it.
using UnityEngine;

public class EasySprite_PlasmaRainbow : MonoBehaviour
{
    public float _Alpha = 1f;
}
