/*
 * Holds DEPTHUNIT, the factor Scrolling multiplies depth by to get camera heights.
 */
namespace ENUM
{
    public class Unit
    {
        public const int DEPTHUNIT = 3;
    }
}
