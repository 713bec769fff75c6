// A name the files use for a class that stands here under another name: the slider's painter is
// the layout's base.
global using SliderPainter = Ux.LayoutBase;
