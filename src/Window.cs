    /*
     * Runs the game window over a board of 7 columns of 6 int cells in unmanaged memory, the same
     * gameboard the tree search copies. A click on any cell goes to PickColumn, which drops the
     * user's piece, asks ComputerPlay for a column at depth 4 and drops the computer's piece
     * there, calling GameOver after each drop. GameOver sets turn to 0 once the game ends, and
     * PickColumn refuses every click after that. ShowBoard repaints every cell from gameboard and
     * sets the status line, and Train shows what trainWithBoard returns for new random weights.
     */
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    //The main window: the board, the status line and the Train button
    unsafe partial class Board : Form
    {
        /// <summary>
        /// Indexed like gameboard, [column, row], so cells[i, j] always paints gameboard[i][j].
        /// </summary>
        Label[,] cells = new Label[7, 6];
        public Label status = new Label();
        static Random random = new Random();

        public Board()
        {
            int i, j;

            //7 columns of 6 empty cells, row 0 at the bottom
            gameboard = (int**)Marshal.AllocHGlobal(7 * sizeof(int*));
            for (i = 0; i < 7; i++)
            {
                // Each column is its own block of 6 ints, so gameboard[c][r] is column c, row r;
                // AllocHGlobal does not zero memory, which is why every cell is set to 0.
                gameboard[i] = (int*)Marshal.AllocHGlobal(6 * sizeof(int));
                for (j = 0; j < 6; j++)
                {
                    gameboard[i][j] = 0;
                }
            }
            // The user moves first; PickColumn acts only while turn holds User.
            turn = (int)ePlayerChoice.User;

            Text = "Four in a row";
            ClientSize = new Size(7 * 50, 6 * 50 + 60);
            BackColor = Color.Navy;
            for (i = 0; i < 7; i++)
            {
                for (j = 0; j < 6; j++)
                {
                    //A click on a cell picks its column
                    int column = i;
                    cells[i, j] = new Label();
                    // Row j is drawn 5 - j cells from the top, so row 0 sits at the bottom: cell
                    // (2, 0) lands at x 104, y 254.
                    cells[i, j].SetBounds(i * 50 + 4, (5 - j) * 50 + 4, 42, 42);
                    // The handler captures the per-cell copy column rather than i, so each label
                    // keeps its own column after the loop moves on.
                    cells[i, j].Click += delegate { PickColumn(column); };
                    Controls.Add(cells[i, j]);
                }
            }
            // The status line and the button sit in the 60 extra pixels below the 300-pixel board.
            status.SetBounds(4, 6 * 50 + 4, 7 * 50 - 8, 24);
            status.ForeColor = Color.White;
            Controls.Add(status);
            Button train = new Button();
            train.Text = "Train";
            train.BackColor = SystemColors.Control;
            train.SetBounds(4, 6 * 50 + 30, 80, 26);
            train.Click += delegate { Train(); };
            Controls.Add(train);
            ShowBoard("Your turn");
        }

        //Drops the user's piece in column and, unless that ends the game,
        //the computer's answer
        public void PickColumn(int column)
        {
            // Clicks during the computer's turn, after the game has ended (turn 0) or on a full
            // column are ignored and nothing is redrawn.
            if (turn != (int)ePlayerChoice.User || CanPlayColumn(column) == false)
            {
                return;
            }
            DropPiece(gameboard, column, (int)ePlayerChoice.User);
            turn = (int)ePlayerChoice.Computer;
            if (GameOver() == false)
            {
                // GameOver has just returned false, so at least one column still has room when
                // ComputerPlay is asked; its column goes straight to DropPiece.
                DropPiece(gameboard, ComputerPlay(this, 4), (int)ePlayerChoice.Computer);
                turn = (int)ePlayerChoice.User;
                if (GameOver() == false)
                {
                    // Only a game that goes on resets the status, so a result written by GameOver
                    // stays shown.
                    ShowBoard("Your turn");
                }
            }
        }

        //Ends the game on four in a row or a full board; turn 0 is nobody's
        bool GameOver()
        {
            int i;

            // The user is checked first, so a board where both sides hold four reports a user win.
            if (FourInARow((int)ePlayerChoice.User))
            {
                turn = 0;
                ShowBoard("You win");
            }
            else if (FourInARow((int)ePlayerChoice.Computer))
            {
                turn = 0;
                ShowBoard("The computer wins");
            }
            else
            {
                // Any column with an empty top cell means play goes on; only a full board with no
                // four is a draw.
                for (i = 0; i < 7; i++)
                {
                    if (CanPlayColumn(i) == true)
                    {
                        return false;
                    }
                }
                turn = 0;
                ShowBoard("Draw");
            }
            // True means the game has ended and turn is now 0.
            return true;
        }

        //Four of player's pieces across, up or diagonally
        bool FourInARow(int player)
        {
            int i, j, l, n, c, r;

            for (i = 0; i < 7; i++)
            {
                for (j = 0; j < 6; j++)
                {
                    //Directions 0 to 3 cover every line once
                    for (l = 0; l < 4; l++)
                    {
                        for (n = 0; n < 4; n++)
                        {
                            // Walks n cells from (i, j); direction 1 from (0, 0) visits (0, 0),
                            // (1, 1), (2, 2) and (3, 3).
                            c = i + n * stepColumn[l];
                            r = j + n * stepRow[l];
                            // The bounds test comes first so no off-board cell is read; n reaches
                            // 4 only when all four cells matched.
                            if (c < 0 || c > 6 || r < 0 || r > 5 || gameboard[c][r] != player)
                            {
                                break;
                            }
                        }
                        if (n == 4)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        //Scores the current board with new random weights from 1 to 500
        public void Train()
        {
            // Next excludes its upper bound, so each weight is from 1 to 500; both stay in the
            // fields after this call.
            randCWin = random.Next(1, 501);
            randPWin = random.Next(1, 501);
            // Depth 4 is the same depth PickColumn passes to ComputerPlay.
            float val = trainWithBoard(randCWin, randPWin, 4);
            status.Text = "randCWin " + randCWin + ", randPWin " + randPWin + ": " + val;
        }

        void ShowBoard(string text)
        {
            int i, j;

            for (i = 0; i < 7; i++)
            {
                for (j = 0; j < 6; j++)
                {
                    // User pieces are red, computer pieces yellow, any other value white.
                    if (gameboard[i][j] == (int)ePlayerChoice.User)
                    {
                        cells[i, j].BackColor = Color.Red;
                    }
                    else if (gameboard[i][j] == (int)ePlayerChoice.Computer)
                    {
                        cells[i, j].BackColor = Color.Yellow;
                    }
                    else
                    {
                        cells[i, j].BackColor = Color.White;
                    }
                }
            }
            status.Text = text;
        }
    }
