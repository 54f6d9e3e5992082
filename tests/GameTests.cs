/*
 * Tests a console game played on a three-by-three board from end to end. Each test types a
 * scripted run of moves and answers through Play, which starts the built program under the script
 * utility and returns its output without escape sequences or carriage returns. The tests then
 * check the Portuguese messages for the winner, a draw, refused moves and the running score.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace exe17.Tests
{
    public class GameTests
    {
        // Runs the built game in a pseudo-terminal (Console.ReadKey needs one), types the input
        // and returns the text shown, without terminal codes.
        static string Play(string input)
        {
            var start = new ProcessStartInfo("script") { RedirectStandardInput = true, RedirectStandardOutput = true };
            // Here -q drops script's own start and end messages, -e passes on the game's exit
            // code, and -c runs the command that follows.
            start.ArgumentList.Add("-qec");
            start.ArgumentList.Add("dotnet \"" + Path.Combine(AppContext.BaseDirectory, "Program.dll") + "\"");
            // Giving /dev/null as the typescript file keeps script from saving a log of the
            // session.
            start.ArgumentList.Add("/dev/null");
            using var game = Process.Start(start)!;
            game.StandardInput.Write(input);
            // Closing standard input marks the end of the typed keys before the output is read.
            game.StandardInput.Close();
            string shown = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            // This removes ANSI CSI sequences, the ESC = and ESC > keypad switches, and the
            // carriage returns the terminal adds.
            return Regex.Replace(shown, @"\x1b(\[[0-9;?]*[A-Za-z]|[=>])|\r", "");
        }

        [Fact]
        public void Player1WinsWithTheTopRow()
        {
            // X plays 00, 01 and 02 across the top row while O plays 10 and 11, and n declines
            // another round.
            string shown = Play("00\n10\n01\n11\n02\nn\n");
            Assert.Contains("Vencedor - Jogador 1", shown);
            Assert.Contains("Jogador1 1\tJogador2 0", shown);
        }

        [Fact]
        public void PlayingAgainClearsTheBoardAndKeepsTheScore()
        {
            string shown = Play("00\n10\n01\n11\n02\nY\n00\n10\n01\n11\n22\n12\nn\n");
            Assert.Contains("Vencedor - Jogador 2", shown);
            Assert.Contains("Jogador1 1\tJogador2 1", shown);
        }

        [Fact]
        public void AFullBoardWithNoLineIsADraw()
        {
            string shown = Play("00\n01\n02\n11\n10\n12\n21\n20\n22\nn\n");
            // The draw score is checked only in the text after the draw message.
            string after = shown.Substring(shown.IndexOf("Empate"));
            Assert.Contains("O\tX\tX", shown);
            Assert.Contains("Jogador1 0\tJogador2 0", after);
            Assert.DoesNotContain("Vencedor", shown);
        }

        [Fact]
        public void InvalidPositionsAreRefusedAndTheSamePlayerPlays()
        {
            // Empty, too short, out of range and not digits; X still completes the top row.
            string shown = Play("\n3\n30\n03\nab\n00\n10\n01\n11\n02\nn\n");
            // The five bad entries are each refused once.
            Assert.Equal(5, Regex.Matches(shown, "Posição inválida.Tente novamente").Count);
            Assert.Contains("Vencedor - Jogador 1", shown);
        }

        [Fact]
        public void ATakenCellIsRefusedAndTheSamePlayerPlaysAgain()
        {
            // O tries X's cell, presses a key, then completes the middle row.
            string shown = Play("00\n00\nk10\n01\n11\n22\n12\nn\n");
            Assert.Contains("Posição já ocupada.Tente novamente", shown);
            Assert.Contains("Vencedor - Jogador 2", shown);
        }
    }
}
