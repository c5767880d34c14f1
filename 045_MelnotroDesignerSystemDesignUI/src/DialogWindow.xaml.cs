/*
 * Dialog window whose constructor subscribes to the shared messenger so that a DialogMessage of
 * type Close closes it.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.UI.Controls.DialogWindows;
using Melnotro.Designer.SystemDesign.UI.Messages;
using Infrastructure.Messaging.Implementation;

namespace Melnotro.Designer.SystemDesign.UI
{
	/// <summary>
	/// Логика взаимодействия для DialogWindow.xaml
	/// </summary> 
	public partial class DialogWindow : Controls.DialogWindows.DialogWindow
	{
		public DialogWindow()
		{
			InitializeComponent();
			Messenger.Default.Register<DialogMessage>(this, message =>
			{
				// Only the message type is checked, not which window the message is meant for.
				if (message.MessageType == DialogMessageType.Close)
				{
					Close();
				}
			});
		}
	}
}
