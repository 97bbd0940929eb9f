/*
 * Integer codes for the two interface languages: Russian is 0, English is 1.
 */
namespace Client
{
    public static class Lang
    {
        public static int Russia = 0; 
        public static int English = 1; 
    }
}
