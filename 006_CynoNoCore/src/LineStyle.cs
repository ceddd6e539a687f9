namespace CynoNo.Core
{
    /// <summary>
    /// Series lines.
    /// </summary>
    public enum LineStyle : int
    {
        /// <summary>
        /// no line series - any points
        /// </summary>
        NoLine = 0, /*!< no line series, just points - incompatible with Thickness*/
        /// <summary>
        /// solid line at Thickness=1 (can be wider)
        /// </summary>
        Solid = 1, /*!< solid 1-px line series with connected points*/
        /// <summary>
        /// dots at Thickness>1
        /// </summary>
        Point = 2, /*!< discrete points of size of Thickness */
        /// <summary>
        /// SD area at Thickness=1
        /// </summary>
        Area = 3, /*!< SD envelope filled with semi-transparent area */
        /// <summary>
        /// error bars at Thickness>1
        /// </summary>
        Bar = 4, /*!< SD envelope with vertical bar for indentified dimension */
        Dash = 5, /*!< dash line */
        Dot = 6, /*!< dot line */
        DashDot = 7, /*!< dash-dot line series */
        DashDotDot = 8, /*!< dash-dot-dot line series */
    }
}
