/*
 * Resets grids and can refill one with a single message button whose colours come from application
 * resources. The plain Limpar empties the grid; the message overload calls it, adds one row, and
 * puts in it a hand-cursor button that wraps a centred text block, with background, template and
 * text colour looked up by key for the chosen palette.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace TorleRix.WPF.Toolkit
{
    public static class GridExtensao
    {
        /// <summary>
        /// Removes all children and row definitions and clears Tag, which clGrid uses to hold the
        /// selected button; column definitions are kept.
        /// </summary>
        public static void Limpar(this Grid xGrid)
        {
            xGrid.Children.Clear();
            xGrid.RowDefinitions.Clear();
            xGrid.Tag = null;
        }

        public enum TpPadraoCor { Primaria, Secundaria, Terciaria};
        public static void Limpar(this Grid xGrid, string xMensagem, TpPadraoCor xTpPadraoCor)
        {
            Limpar(xGrid);
            xGrid.Tag = null;
            Control xControl = null; Window xWindow = null;
            // Resource lookup starts from the parent when it is a Control, otherwise from the grid
            // itself.
            try {xControl = xGrid.Parent as Control;} catch {xWindow = xGrid.Parent as Window; }
            
            RowDefinition xLinha1 = new RowDefinition();
            xGrid.RowDefinitions.Add(xLinha1);
            // Keys are the palette name plus a suffix, so Terciaria looks up
            // "Terciaria_Background"; FindResource throws when a key is missing.
            Button xSemRegistros = new Button
            {
                Name = "BrdSemCom",
                Background = (xControl ?? (FrameworkElement)xWindow ?? xGrid).FindResource(xTpPadraoCor.ToString() + "_Background") as Brush,
                Focusable = false,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Template = (ControlTemplate)(xControl ?? (FrameworkElement)xWindow ?? xGrid).FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                Height = 48,
                VerticalContentAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF"),
                BorderThickness = new Thickness(3),
                Cursor = Cursors.Hand
            };
            TextBlock xTBID = new TextBlock
            {
                Foreground = (Brush)(xControl ?? (FrameworkElement)xWindow ?? xGrid).FindResource(xTpPadraoCor.ToString() + "_ForeColor"),
                FontSize = 20,
                Text = xMensagem,
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            xSemRegistros.Content = xTBID;
            xGrid.Children.Add(xSemRegistros);
            // The grid was just cleared, so the added row is the only one and Count - 1 is 0.
            Grid.SetRow(xSemRegistros, xGrid.RowDefinitions.Count -1);
            Grid.SetColumn(xSemRegistros, 0);
        }
    }
}
