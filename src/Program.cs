/*
 * Runs a two-player tic-tac-toe game in the console, repeating rounds while the answer to the
 * continue prompt is y or Y and keeping each player's win count across rounds. Each round clears a
 * 3x3 char board and reads moves as two-digit row-column strings. X and O alternate by the parity
 * of a move counter. The board is redrawn after every move and all eight lines are checked for a
 * win. A round ends on a win or after nine placed moves, and then the result and scores are
 * printed.
 */
using System;

namespace exe17
{
    class Program
    {
        static void Main(string[] args)
        {
            // Cells hold '-' when empty, or X or O, and are indexed [row, column] with both from 0
            // to 2.
            char[,] matr = new char[3, 3];

            // cont counts only successful placements in the current round, so it serves both as
            // the turn indicator and as the draw limit. J1 and J2 are win tallies that persist
            // across rounds.
            byte cont = 0, J1 = 0, J2 = 0;
            char respos = 'y';
            string cord;
            int linha, coluna, vencedor = 0;
            // Player 1 always plays X and player 2 always plays O, since X goes on even counts and
            // cont restarts at 0 each round.
            char X = 'X', O = 'O';

            while (respos == 'y' || respos == 'Y')
            {
                Console.Clear();
                // Every cell is reset to '-' so that no marks carry over from the previous round.
                for (int i = 0; i < matr.GetLength(0); i++)
                {
                    for (int j = 0; j < matr.GetLength(1); j++)
                    {
                        matr[i, j] = '-';
                    }
                }

                Console.Write("Resultados:\nJogador1 ");
                Console.ForegroundColor = ConsoleColor.Blue;
                Console.Write("{0}", J1);


                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("\tJogador2");
                Console.ForegroundColor = ConsoleColor.Blue;
                Console.Write(" {0}\n\n", J2);
                Console.ForegroundColor = ConsoleColor.White;
                // This first draw needs no colors because every cell is still '-'.
                for (int i = 0; i < matr.GetLength(0); i++)
                {
                    for (int j = 0; j < matr.GetLength(1); j++)
                    {
                        Console.Write("{0}\t", matr[i, j]);

                    }

                    Console.WriteLine("\n");
                }

                // Nine placements fill the board. If the ninth move completes a line (X at cont 8
                // makes cont 9), the win check runs before this condition is tested again, so it
                // counts as a win, not a draw.
                while (cont < 9)
                {
                    Console.ForegroundColor = ConsoleColor.White;
                    Console.WriteLine("\nQual a posição que pretende jogar?");
                    cord = Console.ReadLine();

                    // Only the first two characters are checked, and each must be '0' to '2'.
                    // Extra characters are ignored, so "123" plays row 1, column 2, while "3a" or
                    // "1" is rejected.
                    if (cord != null && (cord.Length < 2 || cord[0] < '0' || cord[0] > '2' || cord[1] < '0' || cord[1] > '2'))
                    {
                        Console.WriteLine("Posição inválida.Tente novamente");
                        // The prompt repeats without a redraw, so the error stays visible. cont is
                        // unchanged, so the same player moves again.
                        continue;
                    }

                    // The first digit is the row and the second is the column, so "12" means the
                    // second row, third column.
                    linha = Convert.ToInt32(cord.Substring(0, 1));
                    coluna = Convert.ToInt32(cord.Substring(1, 1));
                    // An even cont places X and an odd one places O. After X's first move cont is
                    // 1, so the next valid move is O.
                    if (cont % 2 == 0 && matr[linha, coluna] == '-')
                    {
                        matr[linha, coluna] = X;
                        cont++;
                    }
                    else if (cont % 2 != 0 && matr[linha, coluna] == '-')
                    {
                        matr[linha, coluna] = O;
                        cont++;
                    }
                    else
                    {
                        // A taken cell changes neither the board nor cont, so the same player
                        // retries. ReadKey pauses so the message can be read before the Clear
                        // below wipes it.
                        Console.WriteLine("Posição já ocupada.Tente novamente");
                        Console.ReadKey();
                    }
                    Console.Clear();
                    Console.Write("Resultados:\nJogador1 ");
                    Console.ForegroundColor = ConsoleColor.Blue;
                    Console.Write("{0}", J1);
                    Console.ForegroundColor = ConsoleColor.White;
                    Console.Write("\tJogador2");
                    Console.ForegroundColor = ConsoleColor.Blue;
                    Console.Write(" {0}\n\n", J2);
                    Console.ForegroundColor = ConsoleColor.White;
                    // This redraw colors X red, O green and empty cells white. Each branch sets
                    // the color because it persists after each Write.
                    for (int i = 0; i < matr.GetLength(0); i++)
                    {
                        for (int j = 0; j < matr.GetLength(1); j++)
                        {
                            if (matr[i, j] == X)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.Write("{0}\t", matr[i, j]);
                            }
                            else if (matr[i, j] == O)
                            {
                                Console.ForegroundColor = ConsoleColor.Green;
                                Console.Write("{0}\t", matr[i, j]);
                            }
                            else
                            {
                                Console.ForegroundColor = ConsoleColor.White;
                                Console.Write("{0}\t", matr[i, j]);
                            }
                        }

                        Console.WriteLine("\n");
                    }

                    //Verificação se há vencedor - Jogador 1 - X
                    if ((matr[0, 0] == X && matr[0, 1] == X && matr[0, 2] == X) || (matr[1, 0] == X && matr[1, 1] == X && matr[1, 2] == X) || (matr[2, 0] == X && matr[2, 1] == X && matr[2, 2] == X) || (matr[0, 0] == X && matr[1, 0] == X && matr[2, 0] == X) || (matr[0, 1] == X && matr[1, 1] == X && matr[2, 1] == X) || (matr[0, 2] == X && matr[1, 2] == X && matr[2, 2] == X) || (matr[0, 0] == X && matr[1, 1] == X && matr[2, 2] == X) || (matr[0, 2] == X && matr[1, 1] == X && matr[2, 0] == X))
                    {
                        // The break ends the round at once, and vencedor tells the result block
                        // who won.
                        vencedor = 1;
                        break;
                    }
                    //Jogador 2 - O
                    else if ((matr[0, 0] == O && matr[0, 1] == O && matr[0, 2] == O) || (matr[1, 0] == O && matr[1, 1] == O && matr[1, 2] == O) || (matr[2, 0] == O && matr[2, 1] == O && matr[2, 2] == O) || (matr[0, 0] == O && matr[1, 0] == O && matr[2, 0] == O) || (matr[0, 1] == O && matr[1, 1] == O && matr[2, 1] == O) || (matr[0, 2] == O && matr[1, 2] == O && matr[2, 2] == O) || (matr[0, 0] == O && matr[1, 1] == O && matr[2, 2] == O) || (matr[0, 2] == O && matr[1, 1] == O && matr[2, 0] == O))
                    {
                        vencedor = 2;
                        break;
                    }
                }

                // vencedor stays 0 when the board fills with no line, which is a draw; a win sets
                // it, which is why it is reset to 0 after each round.
                if (vencedor == 0)
                {
                    Console.ForegroundColor = ConsoleColor.Cyan;
                    Console.WriteLine("\u0007Empate");
                }
                else if (vencedor == 1)
                {
                    Console.ForegroundColor = ConsoleColor.Cyan;
                    Console.WriteLine("\u0007Vencedor - Jogador 1");
                    J1++;
                }
                else if (vencedor == 2)
                {
                    Console.ForegroundColor = ConsoleColor.Cyan;
                    Console.WriteLine("\u0007Vencedor - Jogador 2");
                    J2++;
                }
                // Both must be reset here, or the next round would start with a stale
                // move count or a carried-over winner.
                cont = 0;
                vencedor = 0;


                // Switches back to white after the cyan result line before the updated tallies are
                // printed.
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("\n\nResultados:\nJogador1 ");
                Console.ForegroundColor = ConsoleColor.Blue;
                Console.Write("{0}", J1);
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("\tJogador2");
                Console.ForegroundColor = ConsoleColor.Blue;
                Console.Write(" {0}\n\n", J2);
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("Pretende continuar? y/n \t");

                // The answer is parsed as a single character. Only y or Y starts another round,
                // and anything else ends the loop and the program.
                respos = char.Parse(Console.ReadLine());

            }
        }
    }
}
