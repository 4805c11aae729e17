// Stand-in for the car physics asset (RCC car controller) and the Standard Assets camera follow
// script. Neither drives anything here; they carry the fields the game's scripts use.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
}

public class SmoothFollow : MonoBehaviour
{
}

namespace eeGames
{
    // Only the type that FreeModeOn and FreeModeOff alias.
    public class Timer
    {
    }
}

namespace ExtensityMethodLibrary
{
    // Only so that the namespace CameraTouchCtrl names exists.
    static class Names
    {
    }
}
