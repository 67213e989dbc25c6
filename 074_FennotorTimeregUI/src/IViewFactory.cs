/*
 * Produces views of type T, where T must implement IView.
 */
using System.Windows;
using Fennotor.Timereg.UI.Views;

namespace Fennotor.Timereg.UI
{
    public interface IViewFactory<T> where T : IView
    {
        T CreateView();
    }
}
