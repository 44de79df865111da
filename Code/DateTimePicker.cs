using System.Web.UI.WebControls;

namespace FT.iNetNet
{
    // A date field: its Text is the date as dd-MM-yyyy.
    public class DateTimePicker : TextBox
    {
    }
}
