namespace MidaRel.MprTranslator.Model
{
	/// <summary>
	/// Kind of an .mpr element. A "&lt;NNN" block tag is parsed by its number, so each block's
	/// value is its number; H, Variable and Contour stand for "[H", "[0.." and "$E..".
	/// </summary>
	enum BlockFlag
	{
		H = 0,
		Variable = 1,
		Contour = 2,
		ID100 = 100,
		ID101 = 101,
		ID102 = 102,
		ID103 = 103,
		ID105 = 105,
		ID106 = 106,
		ID109 = 109,
		ID112 = 112,
		ID113 = 113,
		ID123 = 123,
		ID131 = 131,
		ID151 = 151,
		ID181 = 181
	}
}
