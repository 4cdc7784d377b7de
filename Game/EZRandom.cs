/*
 * Produces a seeded pseudo-random sequence from three multiplicative generators whose scaled
 * states are summed and reduced to their fractional part, giving doubles in [0,1).
 */
using System;

public class EZRandom
{
    int[] m_seed;
    readonly int[] prime = { 30269, 30307, 30323 };
    readonly int[] step = { 171, 172, 170 };

    //取得初始种子
    public EZRandom(tortador.RandomSeed seed)
    {
        m_seed = new int[prime.Length];
        for (int i = 0; i < prime.Length; i++)
            m_seed[i] = seed.seed[i];
    }

    //生成[0,1)之间随机数
    public double random()
    {
        //按给定种子重新排列种子值
        for (int i = 0; i < prime.Length; i++)
            m_seed[i] = m_seed[i] * step[i] % prime[i];
        double r = 0;
        for (int i = 0; i < prime.Length; i++)
            r += (double)m_seed[i] / (double)prime[i];
        // Example: seeds {1,1,1} become {171,172,170}, and the sum comes to about 0.0169.
        return r - Math.Floor(r);
    }

    public int random(int range)
    {
        double d = random();
        return (int)Math.Floor(d * range);
    }
}
