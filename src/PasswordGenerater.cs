using System;
using System.Text;

/// <summary>
/// Makes the random password of a new guest account: letters and digits, of the given length.
/// </summary>
public class PasswordGenerater
{
    private const string kChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

    private int length_;
    private Random random_ = new Random();

    public PasswordGenerater(int length)
    {
        length_ = length;
    }

    public string Generater()
    {
        StringBuilder password = new StringBuilder(length_);
        for (int i = 0; i < length_; i++)
        {
            password.Append(kChars[random_.Next(kChars.Length)]);
        }
        return password.ToString();
    }
}
