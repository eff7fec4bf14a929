using UnityEngine;

namespace PianoJumpGame
{
    /// <summary>
    /// The jump game's colours. instance is set in Awake, before the ledge pool's OnEnable reads
    /// themeColor[0].
    /// </summary>
    public class ThemeManager : MonoBehaviour
    {
        public static ThemeManager instance;
        public Color[] themeColor;

        private void Awake()
        {
            instance = this;
        }
    }
}
