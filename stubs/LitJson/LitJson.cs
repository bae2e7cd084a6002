// Stand-in for LitJson: AnimControl and 3DAnimations say "using LitJson;" and call nothing of it.
namespace LitJson { }
