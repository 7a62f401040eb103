using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Text.Languages.Php {
	/// <summary>Provides an example text snippet for the <see cref="PhpSyntaxLanguage" />.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class PhpExampleTextProvider : IExampleTextProvider {
		
		/// <summary>Gets the example text snippet for the language.</summary>
		public string ExampleText {
			get {
				return @"<?php

/**
  * Inheritance example
  *
  * @package inheritance
  * @author Bobby Bouwmann
  * @copyright Copyright (c) 2007-2011 Omines Webdesign 
  */

/**
  * Parent website class
  *
  * This is the website container class which generates the complete content of the webpages
  *
  * @package inheritance 
  */
class Website {
	public $title = 'My website';
	public $content = '';
    public $words = array();
	
	public function output() {
		$this->content = '<html><head><title>' . $this->title . '</title></head><body>' . $this->content . '</body></html>';
		
		echo $this->content;
	}
}

/**
  * Child page class
  *
  * This page class extends the website class for inheritance, it also adds a function to add and style a paragraph
  *
  * @package inheritance 
  */
class HomePage extends Website {
	public function addParagraph($text) {
		$this->content .= '<p>' . $text . '</p>';
	}
}

// Create a new homepage object
$home = new HomePage();

// Set the title of the homepage
$home->title = 'My homepage';

// For this example we add a paragraph twice
$home->addParagraph('Hello World!');
$home->addParagraph('Welcome to my awesome homepage.');

// Output the complete page (with the visitor's language in mind)
$home->output();
";
			}
		}
	}
}
