/*
 * Returns random integers drawn from a cryptographic generator.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

public class RandomManager : MonoBehaviour
{
	public int Num;
	
	private Byte[] randomBytes = new Byte[4];
	private RNGCryptoServiceProvider rngCrypto = new RNGCryptoServiceProvider();

    public int RandomN (int Min, int Max)
    {
	    int i = 0;
	 
	    // Redraws from 0..Max-1 until the value exceeds Min, giving Min+1..Max-1; Min 2 and Max 6
	    // yield 3 to 5. Narrower ranges return Min.
	    if (Min + 1 < Max)
	    {
			while (i <= Min)
			{
				i = RandomNum (0, Max);
			}
	    }
		 
		else
		{
			i = Min;
		}
		
		return i;
    }

	public int RandomNum (int Min, int Max)
	{
		rngCrypto.GetBytes(randomBytes);
		int value = System.BitConverter.ToInt32(randomBytes, 0);

		// The remainder lies between -Max and Max, so its absolute value is 0..Max-1.
		value = Mathf.Abs(value % Max);
		
		return value;
	}
}
