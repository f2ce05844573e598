/*
 * Sorts a component's geometry into point, line, polygon or text; 0, the default, is Point.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("2290a53b-4e71-4746-8ea7-df557dfe0c77")]
    public enum ComponentDimension : int
    {
        ComponentDimensionPoint    = 0,
        ComponentDimensionLine    = 1,
        ComponentDimensionPolygon    = 2,
        ComponentDimensionText    = 3
    }
}
