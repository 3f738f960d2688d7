/*
 * Swipe gestures: none, tap, eight directions, and mini left and right.
 */
using UnityEngine;

public enum Swipes {None,Tap,Up,Down,Left,TopLeft,BottomLeft,Right,TopRight,BottomRight,MiniLeft,MiniRight}
