// MyWinGUI.Properties 名前空間 (GUIForm.Designer.cs と MainForm が using する)
namespace MyWinGUI.Properties
{
}
