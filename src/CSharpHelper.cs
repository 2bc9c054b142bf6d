/*
 * Holds public static game-state flags and counters, which Awake sets back to their starting
 * values.
 */
using UnityEngine;

public partial class CSharpHelper : MonoBehaviour
{
    public static bool oyunTamamlandiMi, driftVarMi, taklaAttiMi, motorCarptiMi;
    public static int driftDeger, taklaBonus;
    public static float nosDegeri;

    /// <summary>
    /// The fields are static, so every instance's Awake resets the one shared set.
    /// </summary>
    private void Awake()
    {
        oyunTamamlandiMi = false;
        driftDeger = 0;
        taklaBonus = 0;
        driftVarMi = false;
        // The NOS value starts at 1, not 0 like the counters.
        nosDegeri = 1f;
        taklaAttiMi = false;
        motorCarptiMi = false;
    }
}
