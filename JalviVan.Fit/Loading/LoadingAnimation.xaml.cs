/*
 * Code-behind for a loading control whose XAML supplies eighteen blocks, block and block1 through
 * block17. The Fill property writes one brush to every block, and reading it returns the first
 * block's brush. The two event handlers have no body, so they run no code.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace JalviVan.Fit.Loading
{
    /// <summary>
    /// Interaction logic for LoadingAnimation.xaml
    /// </summary>
    public partial class LoadingAnimation : UserControl
    {
        #region Properties
        /// <summary>
        /// Gets/sets the fill color of the animation blocks
        /// </summary>
        public System.Windows.Media.Brush Fill
        {
            // Reads only the first block, because the setter gives every block the same brush.
            get => block.Fill;
            set
            {
                // Each block is listed by name, so a block added to the XAML keeps its own fill
                // until a line for it is added here.
                block.Fill = value;
                block1.Fill = value;
                block2.Fill = value;
                block3.Fill = value;
                block4.Fill = value;
                block5.Fill = value;
                block6.Fill = value;
                block7.Fill = value;
                block8.Fill = value;
                block9.Fill = value;
                block10.Fill = value;
                block11.Fill = value;
                block12.Fill = value;
                block13.Fill = value;
                block14.Fill = value;
                block15.Fill = value;
                block16.Fill = value;
                block17.Fill = value;
            }
        }

        #endregion Properties

        #region Constructors

        public LoadingAnimation()
        {
            // Creates the block fields from the XAML, so Fill can only be used after this call.
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        #region Event Handlers

        private void LoadingAnimation_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void LoadingAnimation_Initialized(object sender, EventArgs e)
        {
        }

        #endregion Event Handlers

        #endregion Methods
    }
}
