// The sorting order a SetupLayer gives its renderers; a scene sets it as a number.
public enum SortingOrder
{
}
