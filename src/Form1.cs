using System.Windows.Forms;
namespace OCR3_4
{
    // The main window of the OCR station.
    public class Form1 : Form
    {
    }
}
