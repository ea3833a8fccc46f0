using System;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Interfejs informacji dla aktu prawnego w bazie danych.
	/// </summary>
	public interface IJaltavelLegalActMark
	{
		/// <summary>
		/// rodzaj aktu prawnego.
		/// </summary>
		string Type { get; }

		/// <summary>
		/// Nazwa rodzaju aktu prawnego.
		/// </summary>
		string TypeText { get; }

		/// <summary>
		/// Nazwa organu wydającego w dopełniaczu.
		/// </summary>
		string LegislativeBodyGenetive { get; }

		/// <summary>
		/// Nazwa organu wydającego w mianowniku.
		/// </summary>
		string LegislativeBodyNominative { get; }

		/// <summary>
		/// Data.
		/// </summary>
		DateTime Date { get; }

		/// <summary>
		/// Numer.
		/// </summary>
		string Number { get; }

		/// <summary>
		/// Tytuł.
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Inicjalizuje inforamcję dla nazwy rodzaju aktu prawnego dla danej kategorii.
		/// </summary>
		/// <param name="typeTextCategory">Kategoria nazwy rodzaju aktu prawnego.</param>
		void InitialiseTypeText(string typeTextCategory);
	}
}
