// Level 2 (Guava, Grapes, Orange, Mango, Apple, Strawberry): the pieces of its layout on the common
// level objects. Solved by dragging (1,-2)->(-3,10), (4,-1)->(-4,12), (6,-1)->(-4,8), (1,-5)->(3,6),
// (3,-5)->(4,4), (6,-5)->(3,3), (3,-8)->(6,9), (-6,-3)->(-2,0), (-7,-9)->(-2,-3), (-5,-9)->(-2,-5).
public partial class Host
{
	/// <summary>
	/// "Level 2" is build-list index 2, so loading that scene runs this builder.
	/// </summary>
	[Scene("Level 2")]
	void BuildLevel2()
	{
		// LevelScene uses the loaded index (2) to attach MyTouch2 and to give each solid tile
		// ForJoin2.
		var b = LevelScene();
		Piece(b, "Q_guan", -6, 10, "g 0 0 u 1 0 a 2 0 n 2 -1 RunFillV#Run 2 0.5");
		Piece(b, "Q_gra", 0, 4, "g3 0 0 r1 1 0 a2 2 0");
		Piece(b, "Q_man", 6, 12, "m 0 0 a4 0 -1 n1 0 -2");
		Piece(b, "Q_st", -2, 2, "s2 0 0 t 0 -1");
		Piece(b, "Q_va", 1, -2, "v 0 0 a1 1 0 RunFillH#Run -0.5 0");
		Piece(b, "Q_or", 4, -1, "o 0 0 r 0 -1");
		Piece(b, "Q_ge", 6, -1, "g1 0 0 e 0 -1 RunFillV#Run 0 0.5");
		// With the root at (1,-5), tiles a3, p and p1 stack down to y -7. The hidden fill tagged
		// Run sits at local (-0.5,-2), just left of p1.
		Piece(b, "Q_app", 1, -5, "a3 0 0 p 0 -1 p1 0 -2 RunFillH#Run -0.5 -2");
		Piece(b, "Q_es", 3, -5, "e1 0 0 s 1 0 RunFillH#Run -0.5 0");
		Piece(b, "Q_le", 6, -5, "l 0 0 e2 0 -1 RunFillV#Run 0 0.5");
		Piece(b, "Q_go", 3, -8, "g2 0 0 o2 0 -1 RunFillV#Run 0 0.5");
		Piece(b, "Q_raw", -6, -3, "r2 0 0 a5 0 -1 w 0 -2 RunFillV#Run 0 0.5");
		Piece(b, "Q_be", -7, -9, "b 0 0 e3 0 -1 RunFillV#Run 0 0.5");
		Piece(b, "Q_rry", -5, -9, "r3 0 0 r4 0 -1 y 0 -2 RunFillV#Run 0 0.5");
	}
}
