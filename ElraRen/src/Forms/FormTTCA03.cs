/*
 * Partial form that keeps a list of named GPS positions and stores its title once components
 * initialise.
 */
using System.Collections.Generic;
using Geography;

namespace ElraRen.Forms
{
    public partial class FormTTCA03 : FormWELTERIXAstro
    {
        List<NamedGPSPosition> cityList = new List<NamedGPSPosition>();

        protected FormTTCA03()
        {
            InitializeComponent();
            // Read after InitializeComponent, so it holds whatever Text that call leaves.
            defaultFormName = this.Text;
        }

    }
}
