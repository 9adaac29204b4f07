    /*
     * Checks Board's game logic by writing pieces straight into gameboard, past PickColumn's
     * checks, and then calling the search, the move handling and the training score. Fill,
     * FillWithoutFour and Count set up and read the board, and BoardOf reads a tree node's board
     * copy from slot 0. Every test makes its own Board, so it starts from an empty board with the
     * user to move. The status text tells how PickColumn and GameOver ended a turn.
     */
    using Xunit;

    //The search's tree lies in one shared block, so the tests run one at a time
    public unsafe class BoardTests
    {
        const int U = (int)ePlayerChoice.User;
        const int C = (int)ePlayerChoice.Computer;

        //Puts pieces into a column of the board, from the bottom up
        static void Fill(Board b, int column, params int[] pieces)
        {
            for (int row = 0; row < pieces.Length; row++)
            {
                // No gravity or bounds check: pieces must be listed from row 0, and a column takes
                // at most 6.
                b.gameboard[column][row] = pieces[row];
            }
        }

        //Fills columns 0 to columns - 1 with a pattern that holds no four in a row
        static void FillWithoutFour(Board b, int columns)
        {
            for (int i = 0; i < columns; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    // Column pairs share a pattern that flips each row: columns 0 and 1 run U, C,
                    // U..., columns 2 and 3 run C, U, C..., so a row holds at most two alike in a
                    // row and each full column holds three of each side.
                    b.gameboard[i][j] = (j + i / 2) % 2 == 0 ? U : C;
                }
            }
        }

        static int Count(Board b, int player)
        {
            int n = 0;
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (b.gameboard[i][j] == player)
                    {
                        n++;
                    }
                }
            }
            return n;
        }

        static int** BoardOf(PossibleMove* node)
        {
            // Turns the int in slot 0 back into the node's board copy.
            return (int**)node->slot[0];
        }

        [Fact]
        public void ComputerPlayPicksAColumnThatCanBePlayed()
        {
            Board b = new Board();
            // On an empty board every column is legal, so only the range and room are checked.
            int column = b.ComputerPlay(b, 4);
            Assert.InRange(column, 0, 6);
            Assert.True(b.CanPlayColumn(column));

            //Only column 6 has room
            FillWithoutFour(b, 6);
            Assert.Equal(6, b.ComputerPlay(b, 4));
        }

        [Fact]
        public void CheckForThreatsCountsThreeAndAnEmptyCellOnTheBoard()
        {
            Board b = new Board();
            Fill(b, 0, U);
            Fill(b, 1, U);
            Fill(b, 2, U);
            Fill(b, 4, U);
            Fill(b, 5, U);
            Fill(b, 6, U);
            // A root of depth 0 only copies the board; row 0 reads U U U _ U U U, and slot 0 gives
            // the address CheckForThreats reads as state.
            int state = b.BuildTree(b.gameboard, 9, 0, (int)eMMLevel.MAX)->slot[0];

            //Right from column 0 and left from the empty column 3
            Assert.Equal(1, b.CheckForThreats(U, 0, 0, 0, 0, 0, state));
            // Direction 4 steps left: (3, 0) is empty, then three U pieces, so count is 3 after
            // four steps.
            Assert.Equal(1, b.CheckForThreats(U, 0, 0, 4, 3, 0, state));
            // The first cell holds a user piece, which blocks the computer at once.
            Assert.Equal(0, b.CheckForThreats(C, 0, 0, 0, 0, 0, state));
            //Columns 4 to 6 hold three, but the walk runs off the board
            Assert.Equal(0, b.CheckForThreats(U, 0, 0, 0, 4, 0, state));

            //The computer's piece in column 3 blocks it
            Fill(b, 3, C);
            // state is a copy, so the new piece needs a new root; that root starts again at the
            // beginning of the block and overwrites the first copy.
            state = b.BuildTree(b.gameboard, 9, 0, (int)eMMLevel.MAX)->slot[0];
            // The walk from column 0 meets the computer's piece at (3, 0) and returns 0.
            Assert.Equal(0, b.CheckForThreats(U, 0, 0, 0, 0, 0, state));
        }

        [Fact]
        public void BuildTreeSkipsFullColumnsAndAlternatesThePieces()
        {
            Board b = new Board();
            FillWithoutFour(b, 1);
            // Root at MAX with depth 2: children at MIN get the computer's piece, grandchildren at
            // MAX the user's, and depth 0 ends the tree there.
            PossibleMove* root = b.BuildTree(b.gameboard, 9, 2, (int)eMMLevel.MAX);

            // Slot 1 is column 0, filled by FillWithoutFour, so no child is built.
            Assert.Equal(0, root->slot[1]);
            PossibleMove* child = (PossibleMove*)root->slot[4];
            Assert.Equal(C, BoardOf(child)[3][0]);
            // Every node owns a copy, so the child's drop leaves the root's column 3 empty.
            Assert.Equal(0, BoardOf(root)[3][0]);
            PossibleMove* grandchild = (PossibleMove*)child->slot[4];
            Assert.Equal(U, BoardOf(grandchild)[3][1]);
            Assert.Equal(C, BoardOf(grandchild)[3][0]);
            // The grandchild was built with depth 0, so all its child slots stay 0.
            Assert.Equal(0, grandchild->slot[4]);
        }

        [Fact]
        public void APickDropsTheUsersPieceAndTheComputerAnswers()
        {
            Board b = new Board();
            // On an empty board neither drop can end the game, so the status goes back to the turn
            // message.
            b.PickColumn(2);

            Assert.Equal(U, b.gameboard[2][0]);
            Assert.Equal(1, Count(b, U));
            Assert.Equal(1, Count(b, C));
            Assert.Equal("Your turn", b.status.Text);
        }

        [Fact]
        public void FourInARowEndsTheGame()
        {
            Board b = new Board();
            Fill(b, 0, U, U, U);
            // The fourth U at (0, 3) ends the game before the computer moves, so no computer piece
            // appears.
            b.PickColumn(0);
            Assert.Equal("You win", b.status.Text);
            Assert.Equal(0, Count(b, C));

            //A diagonal of the computer's
            b = new Board();
            Fill(b, 0, C);
            Fill(b, 1, U, C);
            Fill(b, 2, U, U, C);
            Fill(b, 3, U, U, U, C);
            // The diagonal is already on the board; the user's drop in column 6 makes no user
            // four, so GameOver reports the computer's.
            b.PickColumn(6);
            Assert.Equal("The computer wins", b.status.Text);
            // turn is 0 after a finished game, so this click is ignored.
            b.PickColumn(4);
            Assert.Equal(0, b.gameboard[4][0]);
        }

        [Fact]
        public void AFullColumnIsRefusedAndAFullBoardIsADraw()
        {
            Board b = new Board();
            FillWithoutFour(b, 7);
            // Column 6 holds U at rows 1, 3 and 5, so emptying its top leaves 20 user pieces and
            // one playable cell.
            b.gameboard[6][5] = 0;

            // Column 0 is full, so nothing is dropped and the status set by the constructor stays.
            b.PickColumn(0);
            Assert.Equal(20, Count(b, U));
            Assert.Equal("Your turn", b.status.Text);

            b.PickColumn(6);
            // The user's piece fills the last cell; with no four on either side GameOver finds no
            // room and reports a draw, so the computer never moves.
            Assert.Equal(U, b.gameboard[6][5]);
            Assert.Equal("Draw", b.status.Text);
        }

        [Fact]
        public void TrainScoresTheBoardWithRandomWeights()
        {
            Board b = new Board();
            Fill(b, 0, U, C);
            Fill(b, 1, U);
            Fill(b, 2, U);
            b.Train();

            Assert.InRange(b.randCWin, 1, 500);
            Assert.InRange(b.randPWin, 1, 500);
            // The status text can be rebuilt only because the same weights on the same board give
            // the same score; the board keeps its four pieces.
            float val = b.trainWithBoard(b.randCWin, b.randPWin, 4);
            Assert.Equal("randCWin " + b.randCWin + ", randPWin " + b.randPWin + ": " + val, b.status.Text);
            Assert.Equal(4, Count(b, U) + Count(b, C));
            Assert.Equal(C, b.gameboard[0][1]);
        }

        [Fact]
        public void TrainWithBoardAveragesTheDifferenceOfTheWeights()
        {
            Board b = new Board();
            Fill(b, 0, U);
            Fill(b, 1, U);
            Fill(b, 2, U);
            Assert.Equal(0f, b.trainWithBoard(41, 467, 4));
            Assert.NotEqual(0f, b.trainWithBoard(41, 400, 4));

            //At depth 0 the board itself is scored: two user threats, so each
            //of the six columns with room differs by 2 * (467 - 400)
            Fill(b, 6, C, U, C, U, C, U);
            // Full column 6 adds nothing, yet the sum 6 * 134 = 804 is still divided by all 7
            // columns.
            Assert.Equal(6 * 134 / 7f, b.trainWithBoard(41, 400, 0));
        }
    }
