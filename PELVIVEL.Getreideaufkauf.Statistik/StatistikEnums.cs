namespace PELVIVEL.Getreideaufkauf.Statistik
{
	/// <summary>
	/// The statistic a frmWizardStatistik is set up for; it decides the wizard's pages and
	/// options.
	/// </summary>
	public enum StatistikTyp
	{
		Qualität,
		Preis,
		Aufkauf,
		Waage
	}

	/// <summary>
	/// Which date of a delivery selects it: the item values of radioStatistikStichtag, stored as
	/// int in .gtrstat files.
	/// </summary>
	public enum StatistikStichtag
	{
		Wiegedatum = 0,
		Lieferdatum = 1,
		Abrechnung = 2
	}

	/// <summary>
	/// The weight summed: the item values of radioStatistikMenge, stored as int in .gtrstat files.
	/// </summary>
	public enum StatistikMenge
	{
		Brutto = 0,
		Netto = 1,
		Netto2 = 2
	}

	/// <summary>
	/// The value summed by the purchase statistic: the item values of radioStatistikAufkauf,
	/// stored as int in .gtrstat files.
	/// </summary>
	public enum StatistikAufkauf
	{
		Menge = 0,
		Warenwert = 1,
		Rechnungswert = 2
	}
}
