using System.CodeDom.Compiler;
using System.Windows.Markup;
using System.Windows;

namespace JalviVan.Fit
{
    /// <summary>
    /// Lógica interna para App.xaml
    /// </summary>
    /// 
    public partial class App : Application
    {
        /// <summary>
        /// Adds nothing, since base() would be called implicitly anyway.
        /// </summary>
        public App() : base()
        {
        }
    }
}
