/*
 * Limits the property grid's file picker to wave files, with an all-files option, after the base
 * editor's usual dialog setup.
 */
using System.Windows.Forms;

namespace LogicNP.ShellObjects.Design
{
	public class SoundFileEditor : System.Windows.Forms.Design.FileNameEditor
	{
		public SoundFileEditor()
		{

		}
		
		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			base.InitializeDialog(openFileDialog);
			
			openFileDialog.Filter = "Wave files (*.wav)|*.wav|All files (*.*)|*.*";
		}
	}
}
