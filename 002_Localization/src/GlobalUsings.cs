// Two names the files use for classes that stand here under another name: `d` is FileTypeInfo
// (its PreviewMode is assigned both ways), and the slider's painter is the layout's base.
global using d = Localization.FileTypeInfo;
global using SliderPainter = Ux.LayoutBase;
