/*
 * Derives four rarity percentages from four rank counts.
 */
using ProtoBuf;

[ProtoContract]
public class GainProbability
{
    [ProtoMember(1)]
    public float UR { get; set; }

    [ProtoMember(2)]
    public float SSR { get; set; }

    [ProtoMember(3)]
    public float SR { get; set; }

    [ProtoMember(4)]
    public float R { get; set; }

	public void SetValues(int rank3, int rank4, int rank5, int rank6)
    {
		int max = rank3 + rank4 + rank5 + rank6;
		// A zero total sets all four percentages to 0, so the division below is never done with a
		// zero divisor.
		if (max == 0) {
			UR = 0;
			SSR = 0;
			SR = 0;
			R = 0;
		} else {
			// rank6 maps to UR and rank3 maps to R. For example, rank3=1, rank4=1, rank5=2 and
			// rank6=6 give max 10, so UR is 60, SSR 20, SR 10 and R 10.
			UR = (((float)(rank6)) * 100) / max;
			SSR = (((float)(rank5)) * 100) / max;
			SR = (((float)(rank4)) * 100) / max;
			R = (((float)(rank3)) * 100) / max;
		}
	}
}
