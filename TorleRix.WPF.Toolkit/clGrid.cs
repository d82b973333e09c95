/*
 * Highlights buttons laid out in WPF grids and moves a keyboard selection across them. Each
 * button's Tag points to its grid, and the grid's Tag (or a reference the caller holds) holds the
 * selected button. The mouse handlers highlight only unselected buttons, while
 * ManipulaRegistrosGrid moves by arrow key, unhighlights the old button, highlights the new one
 * and scrolls it into view. A highlight recolours the Grid held as the button's Content.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TorleRix.Util;
using static TorleRix.WPF.Toolkit.GridExtensao;

namespace TorleRix.WPF.Toolkit
{
	public class clGrid
	{
		clCores CorAtual;
		
		public clGrid(clCores xCorAtual)
		{
			CorAtual = xCorAtual;
		}
		
		public void sfButton_MouseEnter(object sender, MouseEventArgs e)
		{
			var xGrid = (Grid)((Button)sender).Tag;
			// The selected button keeps its highlight, so hovering over it or leaving it changes
			// nothing.
			if(xGrid.Tag != sender)
				AdicionaFocusRegistro(null, null, (Button)sender, false, Window.GetWindow(xGrid));
		}
		public void sfButton_MouseLeave(object sender, MouseEventArgs e)
		{
			var xGrid = (Grid)((Button)sender).Tag;
			if(xGrid.Tag != sender)
				RetiraFocusRegistro((Button)sender);
		}
		
		/// <summary>
		/// Seleciona o próximo registro visualizado no grid 
		/// </summary>
		/// <param name="xScroll">ScrollViewer onde está o Grid</param>
		/// <param name="xGrid">Grid onde está o registro</param>
		/// <param name="xDirecao">Direção que a pessoa clicou (Right, Left, Up, Down</param>
		/// <param name="xControl">Conext do Window para poder caputerar o Foreground 'Primaria_Background' e 'Secundaria_Background'</param>
		public void ManipulaRegistrosGrid(ScrollViewer xScroll, Grid xGrid, Key xDirecao, Control xControl, bool xDirecaoContinua = true, int xNivel = 0)
		{
			// Any exception ends the move silently; if it comes before Tag is written, the
			// selection stays where it was.
			try
			{
				Button xAnterior = null;
				int xIndexAnterior = -1;
				
				if(xGrid.Tag != null)
				{
					xAnterior = (Button)xGrid.Tag;
					xIndexAnterior = xGrid.Children.IndexOf(xAnterior);
				}
				// A selected button must already be in Tag; otherwise there is nothing to move
				// from.
				if( xAnterior == null )
					return;
				
				Button xNovo = null;
				int direcao = 0;
				
				// Steps count child indexes and assume children were added row by row, so with 3
				// columns Up is -3 and Down +3; any other key gives 0, which finds the selected
				// button itself and changes nothing.
				if(xDirecao == Key.Up)
					direcao = (-1 * xGrid.ColumnDefinitions.Count);
				else if(xDirecao == Key.Left)
					direcao = -1;
				else if(xDirecao == Key.Down)
					direcao = xGrid.ColumnDefinitions.Count;
				else if(xDirecao == Key.Right)
					direcao = 1;
				
				//0 1 2 
				//3 4 5
				//6 7 8
				
				if( xGrid.Children.Count > 0 )
				{
					// Walks from the neighbour index by direcao, wrapping past the end to 0 and
					// below 0 to the last child, and takes the first child of the selected
					// button's type. Example: 9 children, selected 8, Right: i = 9 wraps to 0.
					for (int i = ( xIndexAnterior + direcao) ; i <= xGrid.Children.Count  ; i+=direcao) {
						if(xGrid.Children.Count <= i) {
							if(xIndexAnterior >= 0)
								i=0;
						}else if(i < 0)
							i=(xGrid.Children.Count - 1);
						
						if(xGrid.Children[i].GetType() == xAnterior.GetType())
						{
							xNovo = (Button)xGrid.Children[i];
							break;
						}
					}
					
					// Moves that leave the grid: Down jumps to the last child, Up to the first,
					// Right to the first.
					if(xDirecaoContinua)
					{
						if ( (xIndexAnterior + direcao) >= xGrid.Children.Count && direcao > 1 )
							xNovo = (Button)xGrid.Children[xGrid.Children.Count - 1];
						else if( ((xIndexAnterior + direcao) < 0) && direcao < -1)
							xNovo = (Button)xGrid.Children[0];
						else if( (xIndexAnterior + direcao ) >= xGrid.Children.Count && direcao == 1)
							xNovo = (Button)xGrid.Children[0];
					}
					else
					{
						// Here Up and Down keep the column. With 3 columns and 9 children, Down
						// from 7 gives 7 % 3 = 1 and Up from 1 gives 9 + 1 - 3 = 7.
						if ( (xIndexAnterior + direcao) >= xGrid.Children.Count && direcao > 1 )
							xNovo = (Button)xGrid.Children[(xIndexAnterior % direcao)];
						else if( ((xIndexAnterior + direcao) < 0) && direcao < -1)
							xNovo = (Button)xGrid.Children[xGrid.Children.Count + xIndexAnterior + direcao];
						else if( (xIndexAnterior + direcao ) >= xGrid.Children.Count && direcao == 1)
							xNovo = (Button)xGrid.Children[0];
					}
				}
				
				if( (xAnterior != null && xNovo != null) && xAnterior != xNovo)
				{
					RetiraFocusRegistro(xAnterior);
					AdicionaFocusRegistro(xScroll, xGrid, xNovo, true, xControl);
				}
				
				// Written even when nothing changed, so the next call starts from here.
				xGrid.Tag = xNovo;
				
				// A disabled button is skipped by moving again from it in the same direction;
				// xNivel caps the repeats at the number of children.
				if(xNovo.IsEnabled == false && xNivel < xGrid.Children.Count)
				{
					ManipulaRegistrosGrid(xScroll, xGrid, xDirecao, xControl, xDirecaoContinua, ++xNivel);
				}
			}
			catch {}
		}
		
		/// <summary>
		/// Same movement, but over the children of several grids joined in array order; the
		/// selection lives in xTagControl, and Up and Down use the first grid's column count.
		/// </summary>
		public void ManipulaRegistrosGrid(ref Button xTagControl, Grid[] xGridControles, Key xDirecao, Control xControl, bool xDirecaoContinua = true, int xNivel = 0)
		{
			try
			{
				List<Control> xControles = new List<Control>();
				foreach (Grid xGridControle in xGridControles) {
					foreach (Control grControl in xGridControle.Children) {
						xControles.Add(grControl);
					}
				}
				Button xControlAnterior = null;
				int xIndexAnterior = -1;
				
				if(xTagControl != null)
				{
					xControlAnterior = xTagControl;
					xIndexAnterior = xControles.IndexOf(xControlAnterior);
				}
				if( xControlAnterior == null )
					return;
				
				Button xNovo = null;
				int direcao = 0;
				
				if(xDirecao == Key.Up)
					direcao = (-1 * xGridControles[0].ColumnDefinitions.Count);
				else if(xDirecao == Key.Left)
					direcao = -1;
				else if(xDirecao == Key.Down)
					direcao = xGridControles[0].ColumnDefinitions.Count;
				else if(xDirecao == Key.Right)
					direcao = 1;
				
				//0 1 2 
				//3 4 5
				//6 7 8
				
				if( xControles.Count > 0 )
				{
					for (int i = ( xIndexAnterior + direcao) ; i <= xControles.Count  ; i+=direcao) {
						if(xControles.Count <= i) {
							if(xIndexAnterior >= 0)
								i=0;
						}else if(i < 0)
							i=(xControles.Count - 1);
						
						if(xControles[i].GetType() == xControlAnterior.GetType())
						{
							xNovo = (Button)xControles[i];
							break;
						}
					}
					
					if(xDirecaoContinua)
					{
						if ( (xIndexAnterior + direcao) >= xControles.Count && direcao > 1 )
							xNovo = (Button)xControles[xControles.Count - 1];
						else if( ((xIndexAnterior + direcao) < 0) && direcao < -1)
							xNovo = (Button)xControles[0];
						else if( (xIndexAnterior + direcao ) >= xControles.Count && direcao == 1)
							xNovo = (Button)xControles[0];
					}
					else
					{
						if ( (xIndexAnterior + direcao) >= xControles.Count && direcao > 1 )
							xNovo = (Button)xControles[(xIndexAnterior % direcao)];
						else if( ((xIndexAnterior + direcao) < 0) && direcao < -1)
							xNovo = (Button)xControles[xControles.Count + xIndexAnterior + direcao];
						else if( (xIndexAnterior + direcao ) >= xControles.Count && direcao == 1)
							xNovo = (Button)xControles[0];
					}
				}
				
				if( (xControlAnterior != null && xNovo != null) && xControlAnterior != xNovo)
				{
					RetiraFocusRegistro(xControlAnterior);
					// Highlighting and scrolling follow the grid the new button lies in; if that
					// grid's parent isn't a ScrollViewer, scrolling is skipped.
					var xGrid = xNovo.Parent as Grid;
					var xScroll = xGrid.Parent as ScrollViewer;
					AdicionaFocusRegistro(xScroll, xGrid, xNovo, true, xControl);
				}
				
				xTagControl = xNovo;
				
				if(xNovo.IsEnabled == false && xNivel < xControles.Count)
					ManipulaRegistrosGrid(ref xTagControl, xGridControles, xDirecao, xControl, xDirecaoContinua, ++xNivel);
			}
			catch {}
		}
		
		/// <summary>
		/// Remove o foco do registro atual
		/// </summary>
		/// <param name="xAnterior">Registro que estava focado</param>
		public void RetiraFocusRegistro(Button xAnterior)
		{
			try
			{
				if(xAnterior != null)
				{
					// Only a Grid used as Content carries the highlight.
					Grid xGrid = xAnterior.Content as Grid;
					if(xGrid != null)
						xGrid.Background = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
				}
			}
			catch{}
		}
		
		/// <summary>
		/// Seta o registro selecionado
		/// </summary>
		/// <param name="xNovo">Registro que deve ser focado</param>
		/// <param name="xControl">Conext do Window para poder caputerar o Foreground 'Primaria_Background' e 'Secundaria_Background'</param>
		public void AdicionaFocusRegistro(ScrollViewer xScroll, Grid xGrid, Button xNovo, bool CorrigeScroll, Control xControl)
		{
			// Content that isn't a Grid makes the cast throw, and the catch leaves the button
			// unhighlighted.
			try
			{
				// Colacoar o foco no novo registro
				if(xNovo != null)
				{
					((Grid)xNovo.Content).Background = RetornaBackgroundFoco(xNovo.Background, xNovo);
					// Mouse hover passes false, so only keyboard moves scroll.
					if(CorrigeScroll)
						CorrigeFocoScroll(xScroll, xGrid, xNovo);
				}
			}
			catch{}
		}
		
		/// <summary>
		/// Quando precisar, atualiza o scroll para visualizar o registro que o cliente escolheu
		/// </summary>
		/// <param name="xScroll">ScrollViewer onde está o Grid</param>
		/// <param name="xGrid">Grid onde está o registro</param>
		/// <param name="xNovo">Registro que está focado</param>
		public void CorrigeFocoScroll(ScrollViewer xScroll, Grid xGrid, Button xNovo)
		{
			if(xScroll != null)
			{
				// Places the button's top-left corner about a third of the viewport from the top
				// and left. Example: Y 600 with a 300-high viewport scrolls to 500, showing it 100
				// from the top.
				xScroll.ScrollToVerticalOffset(xNovo.TransformToAncestor(xGrid).Transform(new Point(0, 0)).Y - xScroll.ActualHeight/3);
				xScroll.ScrollToHorizontalOffset(xNovo.TransformToAncestor(xGrid).Transform(new Point(0, 0)).X - xScroll.ActualWidth/3);
			}
		}

		public SolidColorBrush RetornaBackgroundFoco(Brush xBackground, FrameworkElement xElemento)
		{
			// Works on a copy so the shared resource brush isn't changed; a background that isn't
			// a SolidColorBrush throws.
			SolidColorBrush marr_Cor = (SolidColorBrush)xBackground.Clone();
			// Brushes are compared by reference, so only the resource object itself matches; an
			// equal colour from another brush falls to the last branch.
			bool primario = (xBackground == (Brush)xElemento.FindResource("Primaria_Background"));
			bool secundario = (xBackground == (Brush)xElemento.FindResource("Secundaria_Background"));
			bool secundarioDes = (xBackground == (Brush)xElemento.FindResource("Secundaria_DestaqueBackground"));
			bool terciario = (xBackground == (Brush)xElemento.FindResource("Terciaria_Background"));
			
			if(primario) //primario
			{
				marr_Cor.Color = CorAtual.AdicionarBrightness(CorAtual.AdicionarSaturation(marr_Cor.Color, Converte.CDecimal(-0.1, 1)), Converte.CDecimal(0.5, 2));
			}
			else if (secundario) //secundario
			{
				marr_Cor.Color = CorAtual.AdicionarBrightness(CorAtual.AdicionarSaturation(marr_Cor.Color, Converte.CDecimal(0.2, 2)), Converte.CDecimal(0.7, 1));
			}
			else if (terciario) //terciario
			{
				// The tertiary branch and the fallback apply the same shift.
				marr_Cor.Color = CorAtual.AdicionarBrightness(CorAtual.AdicionarSaturation(marr_Cor.Color, Converte.CDecimal(0.2, 1)), Converte.CDecimal(-0.2, 1));
			}
			else if(secundarioDes) //secundario destaque
			{
				// Returns the secondary resource itself, not a copy.
				marr_Cor = (SolidColorBrush)xElemento.FindResource("Secundaria_Background");
			}
			else 
			{
				marr_Cor.Color = CorAtual.AdicionarBrightness(CorAtual.AdicionarSaturation(marr_Cor.Color, Converte.CDecimal(0.2, 1)), Converte.CDecimal(-0.2, 1));
			}
			
			return marr_Cor;
		}
	}
}
