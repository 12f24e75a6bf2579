/*
 * Declares two enums: an animation direction (Forward or Reverse) and five container kinds.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriroRex {
    public enum AnimationType { Forward, Reverse }
    public enum ContainerType { Details, Login, LogoutDetails, LogoutMenu, Menu }
}
