/*
 * Carries the data a HouseItem control shows: a unit, an image file name and the action list for
 * its combo box. HouseItem.setState reads all three.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Common
{
    public class HouseItemState
    {
        private nameUnits.UnitName unitName;
        private string imageFile;
        private List<string> actionList;

        /// <summary>
        /// Leaves the image name and action list null and the unit at var, the enum's zero value.
        /// Set actions before calling setState, because setState enumerates it.
        /// </summary>
        public HouseItemState()
        {
        }

        #region Get Set methods
        public nameUnits.UnitName name
        {
            get
            {
                return this.unitName;
            }
            set
            {
                this.unitName = value;
            }
        }
        public string imageFileName
        {
            get
            {
                return this.imageFile;
            }
            set
            {
                this.imageFile = value;
            }
        }
        public List<string> actions
        {
            get
            {
                return this.actionList;
            }
            set
            {
                this.actionList = value;
            }
        }
        #endregion
    }
}
