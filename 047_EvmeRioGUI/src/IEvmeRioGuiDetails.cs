/*
 * Describes a details view with a data string, a UserControl and a load step.
 */
using System.Windows.Controls;

namespace EvmeRio.GUI
{
    public interface IEvmeRioGuiDetails
    {

        string Data { get; set; }

        UserControl Control { get; }

        void LoadData();

    }
}
