// placeholder
public static class EditorScena { public static void Postav() { Sceny.Kamera(); } }
