/*
 * Stand-in for the FileView control, a separate product that is not part of these libraries. It
 * is a plain empty control, so that the FileView reference properties have something to offer.
 */
using System.Windows.Forms;

namespace LogicNP.FileViewControl
{
	public class FileView : Control
	{
	}
}
