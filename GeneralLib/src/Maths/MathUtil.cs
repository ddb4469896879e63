namespace GeneralLib.Maths
{
    public class MathUtil
    {
        /// <summary>
        /// get root base 2 of the val
        /// </summary>
        /// <param name="val">this should always b in power of 2</param>
        /// <returns></returns>
        public static int GetRootBase2(int val)
        {
            // Returns the position of the highest set bit, which is the exponent when val is a
            // power of two. For example, 32 gives 5. Zero or negative input gives 0.
            int root;
            string numBinary;
            root = 0;
            // For values that are not powers of two this rounds down, so 40 (101000) also gives 5.
            if (val > 0)
            {
                //converting the number to base 2. eg: if val=32, then 100000 will be the result,(which means 6 digit)
                numBinary = System.Convert.ToString(val, 2);
                //minus 1 gives the highest root. that is 5 in the above case of example.
                root = numBinary.Length - 1;
            }
            return root;
        }
    }
}
