/*
 * Builds and checks unit licence keys from a plotter serial number and a software family, and
 * registers activations through an external licence client. GetUnitKey packs a 10-character
 * serial, a family digit and the square of four serial digits into ten character pairs. It
 * multiplies each pair by the matching molt_val entry, then scrambles the three-digit results into
 * a dashed 30-digit key. DecodeKey undoes these steps in turn and checks the square. GetUnitModel
 * stores the family in the shared unit_model field, and SendLicToDatabase needs path_LicenseClient
 * set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Text;

public class ClassSwLicense
{
    /// <summary>
    /// One multiplier per character pair, indexed by pair position in both GetUnitKey and
    /// DecodeKey, so existing keys depend on these ten values and their order.
    /// </summary>
    private List<int> molt_val = new List<int>();

    public string max_lic_exceeded_string = "THE MAX NUMBER OF ACTIVATIONS HAS EXCEEDED";
    public string server_failed_string = "Could not contact servers";
    public string test_key_virgo_1 = "mmle1-mmle1-mmle1-mmle1-mmle1-mmle1";
    public string test_key_virgo_2 = "18807-02161-23187-85720-61235-50538";
    public string test_key_scorpio_1 = "mmle2-mmle2-mmle2-mmle2-mmle2-mmle2";
    public string test_key_scorpio_2 = "18807-02161-23187-85720-61235-50539";

    /// <summary>
    /// Executable started by SendLicToDatabase; empty until the caller sets it.
    /// </summary>
    public string path_LicenseClient = string.Empty;
    /// <summary>
    /// Set by GetUnitModel; left unchanged when a decoded key carries no known family digit.
    /// </summary>
    public string unit_model = string.Empty;

    public ClassSwLicense()
    {
        molt_val.Add(7);
        molt_val.Add(8);
        molt_val.Add(9);
        molt_val.Add(8);
        molt_val.Add(7);
        molt_val.Add(6);
        molt_val.Add(5);
        molt_val.Add(4);
        molt_val.Add(3);
        molt_val.Add(2);
    }

    /// <summary>
    /// Runs the licence client with the five values as arguments and waits for it to exit; returns
    /// normally only when its output has a COMPLETED line whose remainder equals
    /// f_customer_company, and throws in every other case.
    /// </summary>
    public void SendLicToDatabase(string f_plotter_sn, string f_sw_name, string f_pc_sn, string f_lic_key, string f_customer_company)
    {
        string response = string.Empty;
        string err_string = "ERROR: ";
        string done_string = "COMPLETED: ";

        Process process = new Process();
        process.StartInfo.FileName = path_LicenseClient;
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.RedirectStandardOutput = true;
        string space = " ";

        // Spaces in the software name and the key become %20; every argument is then quoted as
        // needed so that it arrives as a single argument.
        process.StartInfo.Arguments = QuoteArgument(f_plotter_sn) + space
            + QuoteArgument(f_sw_name.Replace(space, "%20")) + space
            + QuoteArgument(f_pc_sn) + space
            + QuoteArgument(f_lic_key.Replace(space, "%20")) + space
            + QuoteArgument(f_customer_company);

        process.Start();
        // Output is read to the end before WaitForExit, the usual order with redirected output so
        // that a full pipe cannot stall the child process.
        response = @"license_client response:" + "\r\n" + process.StandardOutput.ReadToEnd();
        process.WaitForExit();

        response = response.Replace("\r", string.Empty);
        string[] tmp_response = response.Split('\n');

        // The first line containing either marker decides the result: an ERROR line throws its
        // text, and a COMPLETED line is compared with the company name; if neither marker appears,
        // the generic exception after the loop is thrown.
        for (int i = 0; i < tmp_response.Length; i++)
        {
            string return_text = tmp_response[i];
            if (return_text.Contains(err_string))
            {
                System.Threading.Thread.Sleep(20);
                throw new Exception(return_text.Replace(err_string, string.Empty));
            }
            else if (return_text.Contains(done_string))
            {
                System.Threading.Thread.Sleep(20);
                if (return_text.Replace(done_string, string.Empty) != f_customer_company)
                {
                    throw new Exception(@"KEY NOT RECOGNIZED");
                }
                return;
            }
            else continue;
        }
        throw new Exception(@"LICENSE CLIENT ERROR");
    }

    /// <summary>
    /// Quotes one argument by Windows command-line rules: backslashes are doubled only before a
    /// quote or the closing quote, and each quote gets one extra backslash, so a "b becomes "a
    /// \"b". Arguments with no whitespace or quote pass through unchanged, and null or empty
    /// becomes a pair of quotes.
    /// </summary>
    private static string QuoteArgument(string arg)
    {
        if (arg == null)
        {
            arg = string.Empty;
        }
        if (arg.Length > 0 && arg.IndexOfAny(new char[] { ' ', '\t', '\n', '\r', '\v', '"' }) < 0)
        {
            return arg;
        }
        StringBuilder sb = new StringBuilder("\"");
        int backslashes = 0;
        foreach (char c in arg)
        {
            if (c == '\\')
            {
                backslashes++;
                continue;
            }
            if (c == '"')
            {
                sb.Append('\\', backslashes * 2 + 1);
            }
            else
            {
                sb.Append('\\', backslashes);
            }
            backslashes = 0;
            sb.Append(c);
        }
        // Trailing backslashes are doubled so the closing quote is not read as escaped.
        sb.Append('\\', backslashes * 2);
        sb.Append('"');
        return sb.ToString();
    }

    /// <summary>
    /// Expects f_plotter_sn to be 10 characters, so that the string built below is 20 characters
    /// long and splits into exactly ten pairs, one for each molt_val entry.
    /// </summary>
    public string GetUnitKey(string f_plotter_sn, string f_sw_name)
    {
        List<string> _udf = new List<string>();
        string concatenated_string = string.Empty;
        string additional_chars = string.Empty;
        f_sw_name = f_sw_name.ToUpperInvariant();
        int index = 0;
        int pos = 0;
        string sw_description = string.Empty;
        string x_2 = string.Empty;
        string unit_key = string.Empty;

        if (f_sw_name.Contains("SCORPIO"))
        {
            sw_description = "4";
        }
        else if (f_sw_name.Contains("GEMINI"))
        {
            sw_description = "5";
        }
        else
        {
            sw_description = "3";
        }
        // l'unità dovrà codificare Virgo (3), Scorpio (4) o Gemini (5)

        concatenated_string = "0" + f_plotter_sn + sw_description;
        // Takes characters 4, 6, 9 and 10 of the padded string (serial positions 3, 5, 8 and 9),
        // which must be digits; for example 0, 1, 2, 3 gives 123, whose square is 15129.
        double x_1 = System.Convert.ToDouble(concatenated_string[4].ToString() + concatenated_string[6].ToString() + concatenated_string[9].ToString() + concatenated_string[10]);
        x_2 = Math.Pow(x_1, 2).ToString();
        string l_4 = string.Empty;

        // Left-pads the square to 8 digits, so 15129 becomes 00015129 and DecodeKey can read it at
        // a fixed offset; the largest square, 9999 squared, is 99980001 and already fits.
        if (x_2.Length < 8)
        {
            do
            {
                l_4 = x_2.Insert(0, "0");
                x_2 = l_4;
            } while (x_2.Length < 8);
        }
        concatenated_string = concatenated_string + x_2;
        concatenated_string = concatenated_string.ToLowerInvariant();

        // raggruppo i caratteri a coppie
        while (index < concatenated_string.Length)
        {
            string a;
            if (index % 2 == 0)
            {
                a = string.Empty;
                a = concatenated_string[index].ToString();
                _udf.Add(a);

            }
            else
            {
                pos = _udf.Count - 1;
                _udf[pos] += concatenated_string[index].ToString();
            }
            index++;
        }

        // moltiplico ogni singolo numero per dei valori prestabiliti
        index = 0;
        while (index < _udf.Count)
        {
            string a;
            a = _udf[index];
            // A pair whose second character is a letter is replaced by that letter's code: pair 0a
            // gives 97, and 97 times 7 is 679. DecodeKey turns a first-pair result of 65 or more
            // back into a letter. Digit pairs such as 01 give 7, padded to 007.
            if (Char.IsLetter(a[1]))
            {
                a = ((int)a[1]).ToString();
                _udf[index] = a;
            }
            _udf[index] = ((Convert.ToInt32(_udf[index])) * molt_val[index]).ToString();
            if (_udf[index].Length < 3)
            {
                do
                {
                    _udf[index] = _udf[index].Insert(0, "0");
                }
                while (_udf[index].Length < 3);
            }
            index++;
        }

        // mischio la prima e l'ultima
        string la = _udf[_udf.Count - 1];
        string lb = _udf[0];
        char lc = lb[0];
        char ld = la[1];
        char le = la[0];
        _udf[_udf.Count - 1] = le.ToString() + ld.ToString() + lc.ToString();
        
        char lf = lb[2];
        char lg = lb[1];
        char lh = la[2];
        _udf[0] = lh.ToString() + lg.ToString() + lf.ToString();

        // mischio le coppie adiacenti
        index = 0;
        // Exchanges the middle digits of each adjacent pair of groups; this needs an even number
        // of groups.
        while (index < _udf.Count)
        {
            string a = _udf[index];
            string b = _udf[index + 1];

            char a1 = a[2];
            char a2 = b[0];
            char a3 = a[1];
            char a4 = b[1];
            char a5 = a[0];
            char a6 = b[2];

            _udf[index] = a5.ToString() + a4.ToString() + a1.ToString();
            _udf[index + 1] = a2.ToString() + a3.ToString() + a6.ToString();

            index += 2;
        }

        // faccio lo shift verso sinistra
        index = 0;
        // Rotates the ten groups left by five, so the second half moves to the front; a second
        // rotation restores the order, and DecodeKey relies on this.
        do
        {
            _udf.Add(_udf[index]);
            index++;
        }
        while (index < 5);
        _udf.RemoveRange(0, 5);

        // concateno tutto
        string b1_1 = string.Empty;
        foreach (var item in _udf)
        {
            b1_1 = b1_1 + item;
        }

        // inserisco un trattino "-" ogni 5 caratteri
        pos = 0;

        // Turns the 30 digits into six blocks of five separated by dashes.
        while (pos < b1_1.Length)
        {
            if (pos - pos / 5 * 5 == 0 && pos > 0 && pos != b1_1.Length - 1)
            {
                unit_key = unit_key + "-";
            }
            unit_key = unit_key + b1_1[pos];
            pos++;
        }
        return unit_key;
    }

    /// <summary>
    /// f_data_path is joined without a separator, so it must end with one; an existing file of the
    /// same name is overwritten.
    /// </summary>
    public void SaveUnitKey(string f_lic_key, string f_plotter_sn, string f_data_path)
    {
        StreamWriter file = new StreamWriter(f_data_path + @"Key " + f_plotter_sn + @".txt");
        file.WriteLine(f_lic_key);
        file.Close();
    }

    /// <summary>
    /// Reverses GetUnitKey and returns the 20-character plain string: positions 0 to 10 hold the
    /// padded serial, position 11 the family digit, and positions 12 to 19 the padded square.
    /// </summary>
    public string DecodeKey(string f_key)
    {
        List<string> _temp = new List<string>();
        List<string> _udf = new List<string>();
        string temp_string;
        int pos = 0;
        int number = 0;
        int num = 0;

        f_key = f_key.Replace ("-", string.Empty);

        int it = 0;
        // Splits the 30 digits into ten groups of three.
        do
        {
            _temp.Add(f_key[it].ToString() + f_key[it + 1].ToString() + f_key[it + 1 + 1].ToString());
            it += 3;
        }
        while (it < f_key.Length - 2);

        // The same five-group rotation, which undoes the one in GetUnitKey.
        pos = 0;
        do
        {
            _temp.Add(_temp[pos]);
            pos++;
        }
        while (pos < 5);

        _temp.RemoveRange(0, 5);

        // Undoes the first/last swap and then the middle-digit swap; each swap is its own inverse
        // and they touch different digits, so their order here does not change the result.
        string a4 = _temp[_temp.Count - 1];
        string a5 = _temp[0];
        char a6 = a5[0];
        char a7 = a4[1];
        char a8 = a4[0];
        _temp[_temp.Count - 1] = a8.ToString() + a7.ToString() + a6.ToString();
        _temp[0] = a4[2].ToString() + a5[1].ToString() + a5[2].ToString();


        pos = 0;
        while (pos < _temp.Count)
        {
            string a = _temp[pos];
            string b = _temp[pos + 1];

            char a2 = a[2];
            char a3 = b[1];
            _temp[pos] = a[0].ToString() + a3.ToString() + a2.ToString();
            
            char a0 = b[2];
            char a1 = a[1];
            _temp[pos + 1] = b[0].ToString() + a1.ToString() + a0.ToString();

            pos += 2;
        }

        pos = 0;
        while (pos < _temp.Count)
        {
            // Integer division by the same multiplier recovers each pair, so 679 / 7 = 97; results
            // are padded back to two characters.
            num = (Convert.ToInt32(_temp[pos])) / molt_val[pos];

            if (pos == 0 && num >= 65)
            {
                _temp[0] = ((char)num).ToString();
            }
            else
            {
                _temp[pos] = (num).ToString();
            }
            if (_temp[pos].Length < 2)
            {
                do
                {
                    _temp[pos] = _temp[pos].Insert(0, "0");
                }

                while (_temp[pos].Length < 2);

            }
            pos++;
        }

        // concentro in un'unica stringa
        temp_string = string.Join(string.Empty, _temp); ;

        // prendo il numero di serie del plotter
        string version_id = temp_string.Substring(1, 10);

        // Recomputes the four digits that GetUnitKey squared; the key is accepted only if the
        // stored 8-digit value equals their square, and non-digit characters make Convert.ToInt32
        // throw.
        number = Convert.ToInt32(version_id[3].ToString() + version_id[5].ToString() + version_id[8].ToString() + version_id[9].ToString());

        if (Convert.ToInt32(temp_string.Substring(12, 8)) == Math.Pow(number, 2))
        {
            return temp_string;
        }
        else
        {
            throw new Exception(@"KEY VALUE NOT VALID");
        }
    }

    /// <summary>
    /// The four fixed test keys set the model without decoding. Any other key goes through
    /// DecodeKey, which throws on an invalid key, and character 11 of the result selects the model.
    /// </summary>
    public void GetUnitModel(string f_key)
    {
        string key_description = string.Empty;

        if (f_key == test_key_virgo_1 || f_key == test_key_virgo_2)
        {
            unit_model = "VIRGO";
            return;
        }
        if (f_key == test_key_scorpio_1 || f_key == test_key_scorpio_2)
        {
            unit_model = "SCORPIO";
            return;
        }

        key_description = DecodeKey(f_key);

        if (key_description[11] == '3')
        {
            unit_model = "VIRGO";
        }
        else if (key_description[11] == '4')
        {
            unit_model = "SCORPIO";
        }
        else if (key_description[11] == '5')
        {
            unit_model = "GEMINI";
        }
    }
}
