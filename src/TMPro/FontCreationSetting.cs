/*
 * Serializable struct holding font asset creation settings: source path, sizing, size, padding,
 * packing, atlas width and height, character set, style and modifier, render mode and kerning.
 * Most of the choices are stored as plain ints.
 */
using System;
using UnityEngine;


namespace TMPro
{
    [Serializable]
    public struct FontCreationSetting
    {
        public string fontSourcePath;
        public int fontSizingMode;
        public int fontSize;
        public int fontPadding;
        public int fontPackingMode;
        public int fontAtlasWidth;
        public int fontAtlasHeight;
        public int fontCharacterSet;
        public int fontStyle;
        public float fontStlyeModifier;
        public int fontRenderMode;
        public bool fontKerning;
    }
}
