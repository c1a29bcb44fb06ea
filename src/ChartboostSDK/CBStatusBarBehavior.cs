using System;
using UnityEngine;
namespace ChartboostSDK {
    ///<summary>
    /// Enum that determines how the SDK adapts to status bar height on iOS
    /// If no specific behavior is requested on the script level,
    /// the SDK will fall back to the specific behavior requested on the native side.
    ///</summary>
    public enum CBStatusBarBehavior {
        ///<summary>
        ///Default behavior. The UI will be presented so that the bottom edge is flush with the bottom of the screen.
        ///</summary>
        Ignore,
        /// <summary>
        /// The top edge is in alignment with the nearest screen edge, which is the bottom of the screen by default. When the status bar is hidden, the UI will be resized and aligned to the top of the screen.
        /// </summary>
        RespectButtons,
        /// <summary>
        /// The SDK's UI is in alignment with the nearest region which is visible on the Screen. Adapts to both status bar and navigation buttons/URL bar height. View resizes if needed.
        /// </summary>
        Respect
    }
}
