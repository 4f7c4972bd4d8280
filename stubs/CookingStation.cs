// Stand-in for the game's cooking station: the Awake the plug-in patches, and the flag it sets.
public class CookingStation : UnityEngine.MonoBehaviour
{
    public bool m_canOvercookItems = true;

    private void Awake() { }
}
