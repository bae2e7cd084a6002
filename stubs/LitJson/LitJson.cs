// Stand-in for LitJson: AnimControl and Animation3D say "using LitJson;" and call nothing of it.
namespace LitJson { }
