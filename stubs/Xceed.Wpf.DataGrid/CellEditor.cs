// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Xceed.Wpf.DataGrid
{
    /// <summary>Holds the template a cell would use while being edited.</summary>
    public class CellEditor : DependencyObject
    {
        public DataTemplate EditTemplate { get; set; }

        public static CellEditor TextBoxEditor { get; } = Make(typeof(TextBox), TextBox.TextProperty);

        public static CellEditor CheckBoxEditor { get; } = Make(typeof(CheckBox), CheckBox.IsCheckedProperty);

        private static CellEditor Make(System.Type editorType, DependencyProperty valueProperty)
        {
            var editor = new FrameworkElementFactory(editorType);
            editor.SetBinding(valueProperty, new CellEditorBinding());
            return new CellEditor { EditTemplate = new DataTemplate { VisualTree = editor } };
        }
    }

    /// <summary>Binds an editor to the content of the cell that holds it.</summary>
    public class CellEditorBinding : Binding
    {
        public CellEditorBinding()
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Cell), 1);
            Path = new PropertyPath(ContentControl.ContentProperty);
            Mode = BindingMode.TwoWay;
        }
    }
}
