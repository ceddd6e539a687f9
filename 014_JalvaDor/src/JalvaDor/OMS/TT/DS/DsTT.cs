/*
 * Data feed class part that reports the display name of the Trading Technologies FIX feed.
 */
using System;
using QuickFix;

namespace JalvaDor.OMS.TT.DS
{
    using JalvaDor.OMS.Interface;

    public partial class DsTT : DataFeedBase
    {

        #region DLL ABSTRACT MEMBERS.

        public override String Name
        {
            get
            {
                return "Trading Technologies(FIX)";
            }
        }

        #endregion
    }
}
