/*
 * Shows a native quit-confirmation dialog whose text follows the system language, and quits when
 * the answer is 0. f_Init stores this instance in a static field that f_ShowDialogAppQuit needs,
 * so it must run before any quit request; C_ManagerDradetec calls it during start-up.
 * f_OnResultPopUps reads the answer as a numeric string.
 */
using UnityEngine;
using System;

namespace NorraRen
{
    public class C_PopUps : MonoBehaviour
    {
        #region Data
        private static C_PopUps mc_this;
        #endregion

        public void f_Init()
        {
            mc_this = this;
        }

        public static void f_ShowDialogAppQuit()
        {
            string title = "Exit the game.";
            string mess = "Are you sure you want to quit ?";
            string butOk = "Go out";
            string butNo = "Continue";
            // English is the default. Seven other languages replace all four strings, and any
            // other system language keeps English.
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                title = "Выйти с игры.";
                mess = "Вы увереные что хотите выйти ?";
                butOk = "Выйти";
                butNo = "Продолжить";
            }
            else if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                title = "Sair do jogo.";
                mess = "Você tem certeza que quer sair ?";
                butOk = "Saia";
                butNo = "Continuar";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                title = "Salir del juego.";
                mess = "Seguro que quieres salir ?";
                butOk = "Fuera";
                butNo = "Continuar";
            }
            else if (Application.systemLanguage == SystemLanguage.German)
            {
                title = "Verlasse das Spiel.";
                mess = "Sind Sie sicher, dass Sie aufhören wollen ?";
                butOk = "Hinausgehen";
                butNo = "Fortsetzen";
            }
            else if (Application.systemLanguage == SystemLanguage.French)
            {
                title = "Quitter le jeu.";
                mess = "Êtes-vous sûr de vouloir quitter ?";
                butOk = "Sortir";
                butNo = "Continuer";
            }
            else if (Application.systemLanguage == SystemLanguage.Italian)
            {
                title = "Uscire dal gioco.";
                mess = "Sei sicuro di voler uscire ?";
                butOk = "Esci";
                butNo = "Continua";
            }
            else if (Application.systemLanguage == SystemLanguage.Polish)
            {
                title = "Wyjdź z gry.";
                mess = "Czy na pewno chcesz rzucić ?";
                butOk = "Wychodzić";
                butNo = "Kontyntynuj";
            }

            mc_this.f_SendJava(title, mess, butOk, butNo);
        }

        public void f_SendJava(string _title, string _mess, string _butOk, string _butNo)
        {
            // Arguments are passed in the order title, message, confirm label, cancel label.
            new AndroidJavaClass("com.yovostudio.plugin.C_Popups").CallStatic("fShowDialog", _title, _mess, _butOk, _butNo);
        }

        private void f_OnResultPopUps(string _answer)
        {
            // 0 stands for the confirm button. Quitting goes through f_AppExit, which tells the
            // plugin to finish before calling Application.Quit; any other number leaves the game
            // running.
            if (int.Parse(_answer) == 0)
                C_ManagerDradetec.f_AppExit();
        }

    }
}
