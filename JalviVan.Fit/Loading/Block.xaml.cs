/*
 * A user control whose Fill property reads and writes the fill brush of its PathBlock element.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace JalviVan.Fit.Loading {
    public partial class Block : UserControl {
        public Block() {
            InitializeComponent();
        }

        public Brush Fill {
            get { return PathBlock.Fill; }
            set { PathBlock.Fill = value; }
        }
    }
}
