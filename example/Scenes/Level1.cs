// Level 1 (Tongue, Ears, Skin, Nose, Eyes): the pieces of level 1's layout on the common level objects.
// Solved by dragging (-4,-4)->(0,8), (0,-4)->(2,8), (3,-4)->(-1,5), (-4,-7)->(-1,2), (0,-7)->(4,3),
// (3,-7)->(6,3) (world points, board at the origin, camera size 14).
public partial class Host
{
	[Scene("Level 1")]
	void BuildLevel1()
	{
		var b = LevelScene();
		Piece(b, "P_ton", -3, 8, "t 0 0 o 1 0 n 2 0");
		Piece(b, "P_ea", -3, 5, "e2 0 0 a 1 0");
		Piece(b, "P_sk", -3, 2, "s 0 0 k 1 0");
		Piece(b, "P_no", 4, 5, "n2 0 0 o1 0 -1");
		Piece(b, "P_ey", 6, 5, "e4 0 0 y 0 -1");
		Piece(b, "P_gu", -4, -4, "g 0 0 u 1 0 RunFillH#Run -0.5 0");
		Piece(b, "P_e", 0, -4, "e 0 0 RunFillH#Run -0.5 0");
		Piece(b, "P_r", 3, -4, "r 0 0 RunFillH#Run -0.5 0");
		Piece(b, "P_in", -4, -7, "i 0 0 n1 1 0 RunFillH#Run -0.5 0");
		Piece(b, "P_se", 0, -7, "s1 0 0 e3 0 -1 RunFillV#RunU 0 0.5");
		Piece(b, "P_e1", 3, -7, "e1 0 0 RunFillV#Run 0 0.5");
	}
}
