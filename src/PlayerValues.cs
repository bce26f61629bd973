/*
 * Keeps game progress in PlayerPrefs, passing every key and value through codeMap on write and
 * decodeMap on read so callers handle only plain strings. Per-car entries use the key car name +
 * "_" + element, such as ENGINE and ENGINEMAX for a part's installed and highest bought stage, and
 * money sits under PLAYERMONEY as a decimal string. The int readers parse with Convert.ToInt32, so
 * a car must be seeded by addCarData before its entries are read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//Class for storing data in registry
public class PlayerValues 
{
	//Maps for encode/decode line
	private static Dictionary<char, char> codeMap = new Dictionary<char, char>() 
	{	
		{'A','(' },
		{'B','w' },
		{'C','u' },
		{'D','a' },
		{'E','p' },
		{'F','o' },
		{'G','z' },
		{'H','i' },
		{'I','h' },
		{'J','s' },
		{'K','e' },
		{'L','n' },
		{'M','l' },
		{'N','d' },
		{'O','r' },
		{'P','t' },
		{'Q','y' },
		{'R','f' },
		{'S','x' },
		{'T','4' },
		{'U','q' },
		{'V','b' },
		{'W','{' },
		{'X','.' },
		{'Y',';' },
		{'Z',']' },
		{'0','>' },
		{'1','m' },
		{'2','?' },
		{'3','0' },
		{'4',':' },
		{'5','}' },
		{'6',',' },
		{'7','+' },
		{'8','-' },
		{'9','<' },
		{',',')' },
		{'|','[' },
		{'_','=' },
		{'{','1' },
		{'}','7' },
		{'-','*' },
		{'.','^' }
	};

	/// <summary>
	/// Holds each codeMap pair reversed, so decoding an encoded string gives back the original;
	/// both tables must change together.
	/// </summary>
	private static Dictionary<char, char> decodeMap = new Dictionary<char, char>() 
	{
		{'(', 'A'},
		{'w', 'B'},
		{'u', 'C'},
		{'a', 'D'},
		{'p', 'E'},
		{'o', 'F'},
		{'z', 'G'},
		{'i', 'H'},
		{'h', 'I'},
		{'s', 'J'},
		{'e', 'K'},
		{'n', 'L'},
		{'l', 'M'},
		{'d', 'N'},
		{'r', 'O'},
		{'t', 'P'},
		{'y', 'Q'},
		{'f', 'R'},
		{'x', 'S'},
		{'4', 'T'},
		{'q', 'U'},
		{'b', 'V'},
		{'{', 'W'},
		{'.', 'X'},
		{';', 'Y'},
		{']', 'Z'},
		{'>', '0'},
		{'m', '1'},
		{'?', '2'},
		{'0', '3'},
		{':', '4'},
		{'}', '5'},
		{',', '6'},
		{'+', '7'},
		{'-', '8'},
		{'<', '9'},
		{')', ','},
		{'[', '|'},
		{'=', '_'},
		{'1', '{'},
		{'7', '}'},
		{'*', '-'},
		{'^', '.'}
	};

    public static GameObject currentCarObject;

    /// <summary>
    /// Encodes the key, reads the stored string and decodes it character by character; a missing
    /// key reads as empty and so returns empty.
    /// </summary>
    public static string getValue(string key)
	{
		string storedKey = string.Empty;
		for (int i = 0; i < key.Length; i++) 
		{
			// codeMap covers only uppercase letters, digits and , | _ { } - . so any other
			// character, e.g. a lowercase letter, throws KeyNotFoundException.
			storedKey = storedKey + codeMap[key[i]];
		}
		string storedValue = PlayerPrefs.GetString(storedKey);
		string result = string.Empty;
		for (int i = 0; i < storedValue.Length; i++) 
		{
			result = result + decodeMap[storedValue[i]];
		}
		return result;
	}

    /// <summary>
    /// Values obey the same alphabet; '-' and '.' are mapped, so a negative balance like "-500" or
    /// a color string like "80.80.80" can be stored.
    /// </summary>
    public static void setValue(string key, string val)
    {
        string storedKey = string.Empty;
        for (int i = 0; i < key.Length; i++)
        {
            storedKey += codeMap[key[i]];
        }
        string storedValue = string.Empty;
        for (int i = 0; i < val.Length; i++)
        {
            storedValue += codeMap[val[i]];
        }
        PlayerPrefs.SetString(storedKey, storedValue);
    }

    //Control of parts
    public static int elementInDataSet(string carName, string elementName)
    {
        return Convert.ToInt32(getValue(carName + "_" + elementName));
    }

    public static string paintInDataSet(string carName, string elementName)
    {
        return getValue(carName + "_" + elementName);
    }

    public static void replaceElementInDataSet(string carName, string elementName, string val)
    {
        setValue(carName + "_" + elementName, val);
    }

    //Money
    public static int playerMoney()
    {
        return Convert.ToInt32(getValue("PLAYERMONEY"));
    }

    public static void spendMoney(int howMuch)
    {
        // Reads, subtracts and writes back, e.g. 10000 and 4000 store "6000"; no lower bound is
        // applied, so the balance can go negative.
        setValue("PLAYERMONEY", "" + (playerMoney() - howMuch));
    }

    public static void earnMoney(int howMuch)
    {
        setValue("PLAYERMONEY", "" + (playerMoney() + howMuch));
    }

    //Car
    public static bool isCarBought(string carName)
    {
        // Only the exact string "1" counts as bought; a missing entry reads as empty and gives
        // false.
        return (getValue(carName + "_ISBOUGHT") == "1");
    }

    /// <summary>
    /// Writes every per-car entry with its starting value, overwriting what is there, so calling it
    /// again resets the car, its ISBOUGHT flag included.
    /// </summary>
    public static void addCarData(string carName)
    {
        setValue(carName + "_ISBOUGHT", "0");

        setValue(carName + "_ENGINE", "0");
        setValue(carName + "_ENGINEMAX", "0");

        setValue(carName + "_TURBO", "0");
        setValue(carName + "_TURBOMAX", "0");

        setValue(carName + "_TRANSMISSION", "0");
        setValue(carName + "_TRANSMISSIONMAX", "0");

        setValue(carName + "_WEIGHT", "0");
        setValue(carName + "_WEIGHTMAX", "0");

        setValue(carName + "_BRAKES", "0");
        setValue(carName + "_BRAKESMAX", "0");

        setValue(carName + "_TURBOPSI", "100");
        setValue(carName + "_BRAKEBIAS", "70");
        setValue(carName + "_FRONTSUSPENSION", "16");
        setValue(carName + "_REARSUSPENSION", "17");
        setValue(carName + "_FRONTCAMBER", "16");
        setValue(carName + "_REARCAMBER", "11");
        setValue(carName + "_BRAKEPRESSURE", "100");
        setValue(carName + "_PAINTTYPE", "1");
        setValue(carName + "_RIMSPAINTTYPE", "2");

        // Stored as one dot-separated string and read back unparsed through paintInDataSet.
        setValue(carName + "_BODYCOLOR","0.0.0");//just string
        setValue(carName + "_RIMSCOLOR", "80.80.80");//just string
        setValue(carName + "_CURRENTRIMS", "8");
    }

    public static void addTurbo()
    {
        // Sets turbo stage 1 as both installed and bought for these four car names; General calls
        // it after addCarData, which would otherwise leave them at 0.
        setValue("RX7_TURBO", "1");
        setValue("RX7_TURBOMAX", "1");

        setValue("FRS_TURBO", "1");
        setValue("FRS_TURBOMAX", "1");

        setValue("GT86_TURBO", "1");
        setValue("GT86_TURBOMAX", "1");

        setValue("R34_TURBO", "1");
        setValue("R34_TURBOMAX", "1");
    }

    public static void addCar(string carName)
    {
        setValue(carName + "_ISBOUGHT", "1");
    }

    public void setCurrentCar(string carName)
    {
        setValue("CURRENTCAR", carName);
    }
}
