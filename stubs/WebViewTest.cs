// Stand-in for the more-games web view plugin: plain; it never shows, and only its flag is read.
using UnityEngine;

public class WebViewTest : MonoBehaviour
{
    public static bool ismoreGamesShowing;
}
